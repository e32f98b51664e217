// Stand-in for the BarTender label engine (Seagull.BarTender.Print), which can't be had here.
// It opens a template file like the real engine (a missing file fails) and, instead of sending
// the label to a printer, appends the label's template, substrings and copies to the print log
// named by the BarTenderPrintLog setting, so that a print can be checked.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Text;

namespace Seagull.BarTender.Print
{
    public enum SaveOptions
    {
        DoNotSaveChanges,
        SaveChanges
    }

    public class Engine
    {
        public Documents Documents { get; private set; }

        public LabelFormatDocument ActiveDocument { get { return Documents.Active; } }

        public Engine()
        {
            Documents = new Documents();
        }

        /// <summary>
        /// Does nothing here, whereas the BarTender engine's Start launches the print engine
        /// process before documents can be opened.
        /// </summary>
        public void Start()
        {
        }

        public void Stop()
        {
            Documents.Active = null;
        }
    }

    public class Documents
    {
        internal LabelFormatDocument Active;

        public LabelFormatDocument Open(string fileName)
        {
            if (!File.Exists(fileName))
                throw new FileNotFoundException("Label format not found", fileName);
            Active = new LabelFormatDocument(fileName);
            return Active;
        }
    }

    public class SubString
    {
        public string Name { get; private set; }
        public string Value { get; set; }

        internal SubString(string name)
        {
            Name = name;
            Value = "";
        }
    }

    public class SubStrings
    {
        private readonly List<SubString> items = new List<SubString>();

        public SubString this[string name]
        {
            get
            {
                SubString item = items.Find(s => s.Name == name);
                if (item == null)
                {
                    item = new SubString(name);
                    items.Add(item);
                }
                return item;
            }
        }

        internal IEnumerable<SubString> All { get { return items; } }
    }

    public class PrintSetup
    {
        public int IdenticalCopiesOfLabel { get; set; }
        public int NumberOfSerializedLabels { get; set; }
    }

    public class LabelFormatDocument
    {
        public string FileName { get; private set; }
        public SubStrings SubStrings { get; private set; }
        public PrintSetup PrintSetup { get; private set; }

        internal LabelFormatDocument(string fileName)
        {
            FileName = fileName;
            SubStrings = new SubStrings();
            PrintSetup = new PrintSetup { IdenticalCopiesOfLabel = 1, NumberOfSerializedLabels = 1 };
        }

        public void Print()
        {
            StringBuilder label = new StringBuilder();
            label.AppendLine("label " + Path.GetFileName(FileName) + " copies " + PrintSetup.IdenticalCopiesOfLabel + " serialized " + PrintSetup.NumberOfSerializedLabels);
            foreach (SubString s in SubStrings.All)
                label.AppendLine("  " + s.Name + "=" + s.Value);
            File.AppendAllText(ConfigurationManager.AppSettings["BarTenderPrintLog"], label.ToString());
        }

        /// <summary>
        /// Ignores options and leaves the document as Documents.Active here, whereas BarTender
        /// closes the format and saves or discards changes as options says.
        /// </summary>
        public void Close(SaveOptions options)
        {
        }
    }
}
