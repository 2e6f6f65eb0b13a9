// Stand-in for ADOX (ADO Extensions for DDL) as login.cs uses it: a table to be created, with its
// name and the columns appended to it before Tables.Append.
namespace ADOX
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    public class Table
    {
        private readonly ColumnCollection columns = new ColumnCollection();

        public string Name { get; set; }

        public Columns Columns
        {
            get
            {
                return columns;
            }
        }

        internal string[] ColumnNames
        {
            get
            {
                return columns.Names.ToArray();
            }
        }
    }

    internal sealed class ColumnCollection : Columns
    {
        public readonly List<string> Names = new List<string>();

        // Every type is stored as text; the defined size is not enforced.
        public void Append(object Item, DataTypeEnum Type, int DefinedSize)
        {
            string name = Item as string;
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Columns.Append takes a column name.", "Item");
            }
            foreach (string existing in Names)
            {
                if (string.Equals(existing, name, StringComparison.OrdinalIgnoreCase))
                {
                    throw new ArgumentException("Object is already in collection: " + name + ".", "Item");
                }
            }
            Names.Add(name);
        }

        public IEnumerator GetEnumerator()
        {
            throw new NotSupportedException("The ADOX stand-in does not list columns.");
        }
    }
}
