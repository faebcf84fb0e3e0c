using System;
using System.Collections.Generic;
using System.Globalization;

namespace Selrerex.OPCStateMatic
{
    /// <summary>
    /// The project's variables: each element's variable, by ID, with its value kept as text.
    /// </summary>
    public class cMemory
    {
        public class tMemory
        {
            public string ID { get; set; }
            public string Value { get; set; }
        }

        public List<tMemory> Container { get; set; } = new List<tMemory>();

        /// <summary>
        /// The value of a variable, or "" when no variable has that ID.
        /// </summary>
        public string Read(string id)
        {
            tMemory m = Container.Find(x => x.ID == id);
            return m == null ? string.Empty : m.Value;
        }

        /// <summary>
        /// Sets a variable, adding it when it does not exist yet.
        /// </summary>
        public void Write(string id, string value)
        {
            tMemory m = Container.Find(x => x.ID == id);
            if (m == null)
                Container.Add(new tMemory { ID = id, Value = value });
            else
                m.Value = value;
        }

        public void Write(string id, decimal value)
        {
            Write(id, value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// A variable as a number: "", FALSE and text that is not a number give 0, TRUE gives 1.
        /// </summary>
        public decimal ReadNumber(string id)
        {
            string token = Read(id).Trim();
            if (token.ToUpper() == "TRUE")
                return 1;
            decimal val;
            return decimal.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out val) ? val : 0;
        }
    }
}
