using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using OSControl.Common.Serialization.Schema;

namespace OSControl.Common.Serialization
{
    /// <summary>
    /// Checks, reads and writes the XML files of designs
    /// </summary>
    public class Serializer
    {
        private XmlSerializer xmlSerializer = new XmlSerializer(typeof(OSControlForm));
        private List<string> checkResults = new List<string>();

        /// <summary>
        /// The problems that the last CheckFile found, one readable line each
        /// </summary>
        public List<string> CheckResults
        {
            get
            {
                return checkResults;
            }
        }

        /// <summary>
        /// Validates the file against the OSControlForm schema and fills CheckResults
        /// </summary>
        /// <param name="filename">the file to check</param>
        public void CheckFile(string filename)
        {
            checkResults.Clear();
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            using (Stream schema = typeof(Serializer).Assembly.GetManifestResourceStream("OSControl.Common.Serialization.Schema.OSControlForm.xsd"))
            {
                settings.Schemas.Add(null, XmlReader.Create(schema));
            }
            settings.ValidationEventHandler += (sender, e) => AddResult(e.Exception.LineNumber, e.Exception.LinePosition, e.Message);
            try
            {
                using (XmlReader reader = XmlReader.Create(filename, settings))
                {
                    while (reader.Read())
                    {
                    }
                }
            }
            catch (XmlException e)
            {
                AddResult(e.LineNumber, e.LinePosition, e.Message);
            }
            catch (IOException e)
            {
                checkResults.Add(e.Message);
            }
        }

        /// <summary>
        /// Reads a design from a file
        /// </summary>
        /// <param name="filename">the file to read</param>
        /// <returns>the design</returns>
        public OSControlForm Deserialize(string filename)
        {
            using (Stream stream = File.OpenRead(filename))
            {
                return (OSControlForm)xmlSerializer.Deserialize(stream);
            }
        }

        /// <summary>
        /// Writes a design to a file
        /// </summary>
        /// <param name="filename">the file to write</param>
        /// <param name="form">the design</param>
        public void Serialize(string filename, OSControlForm form)
        {
            using (Stream stream = File.Create(filename))
            {
                xmlSerializer.Serialize(stream, form);
            }
        }

        private void AddResult(int line, int position, string message)
        {
            checkResults.Add(string.Format("Line {0}, position {1}: {2}", line, position, message));
        }
    }
}
