/*
 * A typed DataSet with one table, MaliYear, holding companies as an auto-numbered ID, a Name and a
 * connection string in CN. The table's overrides make every row it builds a MaliYearRow, so
 * callers can cast rows and use the typed properties.
 */
using System.Data;

namespace TimeAttendance
{
    /// <summary>
    /// The settings file datahozor.dat: one table of companies, each a title and a connection string.
    /// </summary>
    public class DsSetting : DataSet
    {
        public DsSetting()
        {
            DataSetName = "DsSetting";
            Tables.Add(new MaliYearDataTable());
        }

        public MaliYearDataTable MaliYear => (MaliYearDataTable)Tables["MaliYear"];

        public class MaliYearDataTable : DataTable
        {
            public MaliYearDataTable() : base("MaliYear")
            {
                // The first row added gets ID 1, the next 2, and so on. The list form keeps this
                // ID as its item key.
                Columns.Add(new DataColumn("ID", typeof(int)) { AutoIncrement = true, AutoIncrementSeed = 1 });
                Columns.Add("Name", typeof(string));
                Columns.Add("CN", typeof(string));
            }

            public MaliYearRow this[int index] => (MaliYearRow)Rows[index];

            protected override System.Type GetRowType() => typeof(MaliYearRow);

            /// <summary>
            /// DataTable.NewRow builds rows through this method, so each new row is a MaliYearRow
            /// and the casts in the indexer and in callers hold.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new MaliYearRow(builder);
        }

        public class MaliYearRow : DataRow
        {
            internal MaliYearRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int ID => (int)this["ID"];

            public string Name
            {
                // The "as string" cast gives null for a DBNull cell instead of throwing.
                get => this["Name"] as string;
                set => this["Name"] = value;
            }

            public string CN
            {
                get => this["CN"] as string;
                set => this["CN"] = value;
            }
        }
    }
}
