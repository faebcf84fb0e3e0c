using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using Selrerex.OPCStateMatic.Elements;

namespace Selrerex.OPCStateMatic
{
    /// <summary>
    /// A project: its documents (one designer window each), its variables and its settings. The
    /// project file (.prj) is this class as XML: name, title, document files, timer interval and
    /// OPC server.
    /// </summary>
    public class cProjectOSM
    {
        [Category("Project")]
        public string Name { get; set; } = string.Empty;

        [Category("Project")]
        public string Title { get; set; } = string.Empty;

        [Category("Simulation"), Description("Simulation tick, in ms.")]
        public int MasterTimerInterval { get; set; } = 100;

        [Category("OPC"), Description("OPC server the project connects to when it opens."), TypeConverter(typeof(OPC_Protocol.OPCDrivers.cOPCServerConverter))]
        public string OPCServerConnection { get; set; } = string.Empty;

        [Category("OPC"), Description("Address of the machine that runs the OPC server.")]
        public string OPCServerConnectionIP { get; set; } = string.Empty;

        /// <summary>
        /// Document file names, relative to the project folder.
        /// </summary>
        [Browsable(false)]
        public List<string> FileContainer { get; set; } = new List<string>();

        [XmlIgnore, Browsable(false)]
        public List<cDesignerOSM> Container { get; set; } = new List<cDesignerOSM>();

        [XmlIgnore, Browsable(false)]
        public string Path { get; set; } = string.Empty;

        [XmlIgnore, Browsable(false)]
        public string File { get; set; } = string.Empty;

        [XmlIgnore, Browsable(false)]
        public cMemory Mem { get; set; } = new cMemory();

        [XmlIgnore, Browsable(false)]
        public bool IsSavedOnce { get; set; }

        /// <summary>
        /// False until the server list of the property grid has been read.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public bool opclistwasfilled { get; set; }

        /// <summary>
        /// Gives the element its own variable in Mem (X1, X2, ...) unless it has one; a variable
        /// it already names is added to Mem when missing. Arrows and labels get none.
        /// </summary>
        public void AssignMemoryToElement(cObjBaseOSM element, bool isOPCNode, bool newVariable)
        {
            if (element == null || !element.HasVariable)
                return;
            element.MainProject = this;
            if (element.MyVariable == string.Empty | newVariable)
            {
                int n = 1;
                while (Mem.Container.Exists(m => m.ID == "X" + n) || VariableInUse("X" + n))
                    n++;
                element.MyVariable = "X" + n;
            }
            if (!Mem.Container.Exists(m => m.ID == element.MyVariable))
                Mem.Write(element.MyVariable, "0");
        }

        private bool VariableInUse(string id)
        {
            foreach (cDesignerOSM designer in Container)
                foreach (cObjBaseOSM o in designer.Document.Container)
                    if (o.MyVariable == id)
                        return true;
            return false;
        }

        public void AddDocument(cDesignerOSM designer)
        {
            designer.Document.MainProject = this;
            Container.Add(designer);
        }

        public bool SaveToFile(cProjectOSM project, string file)
        {
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(cProjectOSM));
                using (StreamWriter sw = new StreamWriter(file))
                {
                    xs.Serialize(sw, project);
                }
                project.IsSavedOnce = true;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads a project file. The documents it lists are opened by the caller.
        /// </summary>
        public cProjectOSM LoadFromFile(string file)
        {
            XmlSerializer xs = new XmlSerializer(typeof(cProjectOSM));
            cProjectOSM project;
            using (StreamReader sr = new StreamReader(file))
            {
                project = (cProjectOSM)xs.Deserialize(sr);
            }
            project.File = System.IO.Path.GetFileName(file);
            project.Path = System.IO.Path.GetDirectoryName(file);
            project.IsSavedOnce = true;
            return project;
        }

        /// <summary>
        /// Closes every window of the project.
        /// </summary>
        public void Dispose()
        {
            foreach (cDesignerOSM designer in Container)
            {
                designer.Dispose();
            }
            Container.Clear();
            Mem.Container.Clear();
        }
    }
}
