/*
 * Saves a List<HotKey> to an XML file and loads it back into an existing list, replacing its
 * contents in place.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Norvatec.Windows.Wpf.Pages;

public static class HotKeysSerializer
{
    public static void SerializeObject(this List<HotKey> list, string fileName)
    {
        var xmlSerializer = new XmlSerializer(typeof(List<HotKey>));
        // Create overwrites any existing file.
        using (FileStream writer = new FileStream(fileName, FileMode.Create))
        {
            xmlSerializer.Serialize(writer, list);
        }
    }
    
    public static void Deserialize(this List<HotKey> list, string fileName)
    {
        // A missing file leaves the list unchanged.
        if (!File.Exists(fileName))
            return;
        var xmlSerializer = new XmlSerializer(typeof(List<HotKey>));

        using (FileStream writer = new FileStream(fileName, FileMode.Open))
        {
            var lst = (List<HotKey>)xmlSerializer.Deserialize(writer);
            // Cleared only after deserialization succeeds, so a failed read keeps the old entries.
            list.Clear();
            list.AddRange(lst);
        } 
    }
}
