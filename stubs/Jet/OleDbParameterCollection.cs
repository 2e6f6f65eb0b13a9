// Stand-in for the Jet OLE DB provider: System.Data.OleDb over SQLite (Mono.Data.Sqlite).
// OleDbParameterCollection and OleDbParameter: AddWithValue, and reading back a parameter's name and
// value by position (Service1.cs savedatabase). OleDb binds by position, so the names are kept but
// never used to bind.
namespace System.Data.OleDb
{
    using System.Collections.Generic;
    using System.Globalization;

    public sealed class OleDbParameterCollection
    {
        private readonly List<OleDbParameter> items = new List<OleDbParameter>();

        internal OleDbParameterCollection()
        {
        }

        public OleDbParameter this[int index]
        {
            get
            {
                return items[index];
            }
        }

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            OleDbParameter parameter = new OleDbParameter(parameterName, value);
            items.Add(parameter);
            return parameter;
        }

        // The values in the order they were added. Every column is text, so a value that is not a
        // string is stored as its text; DBNull stays NULL. A null value is an error, as in OleDb.
        internal object[] GetValues()
        {
            object[] values = new object[items.Count];
            for (int i = 0; i < items.Count; i++)
            {
                object value = items[i].Value;
                if (value == null)
                {
                    throw new InvalidOperationException("Parameter " + items[i].ParameterName + " has no default value.");
                }
                if (value is DBNull || value is string)
                {
                    values[i] = value;
                }
                else
                {
                    values[i] = Convert.ToString(value, CultureInfo.CurrentCulture);
                }
            }
            return values;
        }
    }

    public sealed class OleDbParameter
    {
        internal OleDbParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public string ParameterName { get; private set; }

        public object Value { get; private set; }
    }
}
