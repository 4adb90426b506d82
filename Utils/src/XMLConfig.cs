using System;
using System.IO;
using System.Xml.Linq;

namespace SmsService.Utils
{
    /// <summary>
    /// Settings kept as elements of one XML file, e.g. &lt;Config&gt;&lt;Port&gt;5060&lt;/Port&gt;&lt;/Config&gt;.
    /// An empty file name means SmsService.xml beside the program.
    /// </summary>
    public class XMLConfig
    {
        private readonly string _file;

        public XMLConfig(string file)
        {
            _file = string.IsNullOrEmpty(file) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SmsService.xml") : file;
        }

        public string GetField(string name, string defaultValue)
        {
            if (!File.Exists(_file))
                return defaultValue;
            var field = XDocument.Load(_file).Root.Element(name);
            return field != null ? field.Value.Trim() : defaultValue;
        }

        public void SetField(string name, string value)
        {
            var doc = File.Exists(_file) ? XDocument.Load(_file) : new XDocument(new XElement("Config"));
            doc.Root.SetElementValue(name, value);
            doc.Save(_file);
        }
    }
}
