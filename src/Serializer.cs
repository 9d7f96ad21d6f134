/*
 * Saves any object to an XML file and loads it back with XmlSerializer. Saving uses the object's
 * runtime type and loading uses T.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

public static class Serializer
{
    public static void Save(string filePath, object objToSerialize)
    {
        var options = new XmlWriterSettings();
        // Entitize writes line breaks as character references, so they come back as written
        // instead of being normalized on reading.
        options.NewLineHandling = NewLineHandling.Entitize;
        var serializer = new XmlSerializer(objToSerialize.GetType());
        using (var writer = XmlWriter.Create(filePath, options))
        {
            serializer.Serialize(writer, objToSerialize);
        }
    }

    public static T Load<T>(string filePath) where T : new()
    {
        // This instance only supplies the type for the serializer and is then replaced by the
        // deserialized result. File.Open throws if the file does not exist.
        var ret = default(T) != null ? default(T) : new T();
        using (Stream reader = File.Open(filePath, FileMode.Open))
        {
            var serializer = new XmlSerializer(ret.GetType());
            ret = (T)serializer.Deserialize(reader);
        }
        return ret;
    }
}
