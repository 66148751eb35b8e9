/*
 * Holds the mod's settings in a static instance, loaded once from XML beside the assembly, or
 * defaults when no file exists.
 */
using System.IO;
using System.Xml.Serialization;

public class WMMOptions
{
    public static WMMOptions GameOptions = Load(); //read once from WMMOptions.xml beside the DLL

    public int BiomeRespawnDelay = 100;

    static WMMOptions Load()
    {
        string path = Path.Combine(Path.GetDirectoryName(typeof(WMMOptions).Assembly.Location), "WMMOptions.xml");

        if (!File.Exists(path))
        {
            return new WMMOptions(); //the defaults
        }

        using (FileStream stream = File.OpenRead(path))
        {
            // Elements missing from the file keep their field defaults.
            return (WMMOptions)new XmlSerializer(typeof(WMMOptions)).Deserialize(stream);
        }
    }
}
