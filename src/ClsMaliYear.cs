/*
 * Keeps a list of named SQL Server connection strings in the MaliYear table of a DataSet saved as
 * XML in datahozor.dat beside the executable. The static DS property is the only path to that
 * file: each read loads and decrypts a fresh DataSet, and each assignment encrypts and writes one
 * back. An instance holds one entry's Id, Title and Connection. The id constructor fills them from
 * the file, and Add, Edit and Delete each read DS, change one row and assign the whole set back.
 * Failures are logged and swallowed; Add and Edit report them by returning false.
 */
using PacketParser;
using PacketParser.Entities;
using Serilog;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using TimeAttendanceDAL.Utility.FarsiMessageBox;
namespace TimeAttendance.MaliYear.MaliYear
{
    public class ClsMaliYear
    {
        private string _title;
        private string _connection;

        /// <summary>
        /// Accepts any value and stores its Convert.ToString form, so a row's Name field can be
        /// assigned directly; reads return the stored string.
        /// </summary>
        public dynamic Title
        {
            get { return _title; }
            set { _title = Convert.ToString(value); }
        }

        public string Connection
        {
            get { return _connection; }
            set
            {
                // Checks that the value is non-empty, parses as a connection string and names a
                // database in Initial Catalog; a failing check is logged.
                try
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        throw new NullReferenceException("connection string is null or empty!");
                    }
                    var builder = new SqlConnectionStringBuilder(value);
                    if (string.IsNullOrEmpty(builder.InitialCatalog))
                    {
                        throw new ArgumentException("database name is null or empty!");
                    }
                    _connection = value;
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "new connection string is invalid");
                    _connection = value;
                }
            }
        }
        /// <summary>
        /// Matched against the ID column of MaliYear rows; set by the id constructor and used by
        /// Edit and Delete to find their row.
        /// </summary>
        public dynamic Id { get; set; }
        #region Constructor

        public ClsMaliYear()
        {

        }
        /// <summary>
        /// Finds the id with a linear scan of a freshly read MaliYear table and copies that row's
        /// Name and CN. If no row matches, a message box is shown and the thrown exception is
        /// caught and logged here, leaving only Id set.
        /// </summary>
        public ClsMaliYear(int id)
        {
            Id = id;
            try
            {
                int index = -1;
                DsSetting.MaliYearDataTable maliYearTable = DS.MaliYear;
                for (int i = 0; i < maliYearTable.Rows.Count; i++)
                {
                    if (maliYearTable[i].ID == Id)
                    {
                        index = i;
                        break;
                    }
                }

                if (index == -1)
                {
                    string message = "شرکت با كد : " + id.ToString() + " پيدا نشد";
                    FMessageBox.Show(message);
                    throw new Exception(message);
                }

                Title = maliYearTable[index].Name;
                // Goes through the Connection setter, so a value without a database name is
                // logged.
                Connection = Convert.ToString(maliYearTable[index].CN);
            }
            catch (Exception ex)
            {
                ex.StartLog();
            }
        }
        #endregion


        #region Method

        public bool Add()
        {
            try
            {
                // DS reads a fresh copy from the file; edits apply to that copy and count only once
                // DS is assigned back.
                DsSetting DSAdd = DS;
                // Rows.Add with no values appends a row of column defaults; the next two lines
                // fill the last row, which is that new one.
                DSAdd.MaliYear.Rows.Add();
                DSAdd.MaliYear[DSAdd.MaliYear.Rows.Count - 1].Name = Title;
                DSAdd.MaliYear[DSAdd.MaliYear.Rows.Count - 1].CN = Connection;
                DS = DSAdd;
                return true;
            }
            catch (Exception ex)
            {
                ex.StartLog();
            }
            return false;
        }

        public bool Edit()
        {
            try
            {
                DsSetting DSEdit = DS;
                int index = -1;
                // There is no break, so if several rows share the Id, the last one is edited.
                for (int i = 0; i <= DSEdit.MaliYear.Rows.Count - 1; i++)
                {
                    if (DSEdit.MaliYear[i].ID == Id)
                    {
                        index = i;
                    }
                }

                // The thrown message goes only to the log, and Edit then returns false.
                if (index == -1)
                {
                    throw new Exception("شرکت با كد : " + Id + " پيدا نشد");
                }

                DSEdit.MaliYear[index].Name = Title;
                DSEdit.MaliYear[index].CN = Connection;
                DS = DSEdit;
                return true;
            }
            catch (Exception ex)
            {
                ex.StartLog();
            }
            return false;
        }

        public void Delete()
        {
            try
            {
                DsSetting DSDel = DS;
                int index = -1;
                // As in Edit, the last row with a matching Id is the one chosen.
                for (int i = 0; i <= DSDel.MaliYear.Rows.Count - 1; i++)
                {
                    if (DSDel.MaliYear[i].ID == Id)
                    {
                        index = i;
                    }
                }
                if (index == -1)
                {
                    throw new Exception("شرکت با كد : " + Id + " پيدا نشد");
                }
                // DataRow.Delete marks the row for removal in this copy only; the change reaches
                // the file through the assignment below.
                DSDel.MaliYear[index].Delete();
                DS = DSDel;
            }
            catch (Exception ex)
            {
                ex.StartLog();
            }
        }
        /// <summary>
        /// Each get reads datahozor.dat again, so two reads return independent DataSets and unsaved
        /// edits in one are not visible in the other.
        /// </summary>
        public static DsSetting DS
        {
            get
            {
                try
                {
                    DsSetting dssetting = new DsSetting();
                    // On first run the bundled resource is written to disk, but this read still
                    // returns an empty DataSet; the next read loads the written file.
                    if (!System.IO.File.Exists(Application.StartupPath + "\\datahozor.dat"))
                    {
                        System.IO.File.WriteAllBytes(Application.StartupPath + "\\datahozor.dat", TimeAttendance.Properties.Resources.datahozor);
                        return new DsSetting();
                    }
                    try
                    {
                        dssetting.ReadXml(Application.StartupPath + "\\datahozor.dat");
                        foreach (DataRow dataRow in dssetting.Tables[0].Rows)
                        {
                            // Column 2 of the first table holds the connection string; a value
                            // already containing Data Source is taken as plain text and kept,
                            // anything else is decrypted.
                            if (!dataRow[2].ToString().Contains("Data Source"))
                            {
                                dataRow[2] = dataRow[2].ToString().DecryptString("ENCRYPTION_KEY_PLACEHOLDER");
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Disposes the partly filled DataSet and rethrows to the outer handler,
                        // which logs and returns null.
                        dssetting.Dispose();
                        throw;
                    }
                    return dssetting;
                }
                catch (Exception ex)
                {
                    ex.StartLog();
                    // Callers get null when the file can't be read or written, so a save never
                    // overwrites entries that could not be read.
                    return null;
                }
            }
            // Private, so only Add, Edit and Delete write the file.
            private set
            {
                try
                {
                    if (!System.IO.File.Exists(Application.StartupPath + "\\datahozor.dat"))
                    {
                        System.IO.File.WriteAllBytes(Application.StartupPath + "\\datahozor.dat", TimeAttendance.Properties.Resources.datahozor);
                    }
                    // Encrypts column 2 of every row in place, so the DataSet passed in is left
                    // holding encrypted strings afterwards.
                    foreach (DataRow dataRow in value.Tables[0].Rows)
                    {
                        dataRow[2] = dataRow[2].ToString().EncryptData("ENCRYPTION_KEY_PLACEHOLDER");
                    }
                    // WriteXml replaces the whole file with this DataSet.
                    value.WriteXml(Application.StartupPath + "\\datahozor.dat");
                }
                catch (Exception ex)
                {
                    ex.StartLog();
                }
            }
        }

        #endregion

        /// <summary>
        /// Parses Connection on each read; if parsing throws, the error is logged and an empty
        /// string is returned.
        /// </summary>
        public string DbName
        {
            get
            {
                try
                {
                    SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(Connection);
                    return builder.InitialCatalog;
                }
                catch (Exception ex)
                {
                    ex.StartLog();
                    return "";
                }
            }
        }

        /// <summary>
        /// Returns the Data Source part the same way as DbName, with an empty string on parse
        /// failure.
        /// </summary>
        public string ServerName
        {
            get
            {
                try
                {
                    SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(Connection);
                    return builder.DataSource;
                }
                catch (Exception ex)
                {
                    ex.StartLog();
                    return "";
                }
            }
        }
    }
}
