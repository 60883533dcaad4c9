/*
 * Defines a typed DataSet of two tables: ParamsTable holds the template parameters, and
 * BaseDataTable holds one expression per handle. InitClass creates both tables, and both
 * constructors call it. The serialization constructor passes false to the base so that the base
 * does not build tables from the stream. It then creates them itself, takes DataSetName from the
 * stored schema, and loads the rows with GetSerializationData. Of all the row properties, only
 * ParamValue can be set.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Runtime.Serialization;

namespace 数据结构
{
    // A .ytd file is plain XML without a schema, one element per row named after its table:
    // <可计算哑图数据>
    //   <ParamsTable><ParamName>sheji_yali</ParamName><ParamValue>常压</ParamValue>
    //     <ParamDesc>设计压力</ParamDesc><ParamType>1</ParamType></ParamsTable>
    //   <BaseDataTable><FHandle>12</FHandle><FExpress>Di*2</FExpress></BaseDataTable>
    // </可计算哑图数据>
    // ParamType 0 is a number, any other value a string. FHandle is the HandleId of the text or
    // dimension whose label FExpress computes.
    /// <summary>
    /// Parameters and labels of a template, read from its .ytd file with ReadXml.
    /// </summary>
    [Serializable]
    public class 可计算哑图数据 : DataSet
    {
        /// <summary>
        /// These fields are the same instances added to Tables by InitClass.
        /// </summary>
        private ParamsTableDataTable tableParamsTable;
        private BaseDataTableDataTable tableBaseDataTable;

        public 可计算哑图数据()
        {
            DataSetName = "可计算哑图数据";
            InitClass();
        }

        /// <summary>
        /// Used by BinaryFormatter. The set is written as its XML schema, which carries
        /// DataSetName, and a diffgram of the rows.
        /// </summary>
        protected 可计算哑图数据(SerializationInfo info, StreamingContext context) : base(info, context, false)
        {
            // The tables must exist before GetSerializationData, which loads rows into tables
            // already present.
            InitClass();
            // A temporary DataSet reads the schema only to recover the stored DataSetName.
            DataSet schema = new DataSet();
            schema.ReadXmlSchema(new StringReader((string)info.GetValue("XmlSchema", typeof(string))));
            DataSetName = schema.DataSetName;
            GetSerializationData(info, context);
        }

        private void InitClass()
        {
            tableParamsTable = new ParamsTableDataTable();
            tableBaseDataTable = new BaseDataTableDataTable();
            // Tables[0] is ParamsTable and Tables[1] is BaseDataTable.
            Tables.Add(tableParamsTable);
            Tables.Add(tableBaseDataTable);
        }

        public ParamsTableDataTable ParamsTable { get { return tableParamsTable; } }
        public BaseDataTableDataTable BaseDataTable { get { return tableBaseDataTable; } }

        #region ParamsTable
        public class ParamsTableDataTable : DataTable, IEnumerable
        {
            internal ParamsTableDataTable() : base("ParamsTable")
            {
                Columns.Add("ParamName", typeof(string));
                Columns.Add("ParamValue", typeof(string));
                Columns.Add("ParamDesc", typeof(string));
                // ParamType is read as an int. Element text that is not an integer fails the load.
                Columns.Add("ParamType", typeof(int));
            }
            public IEnumerator GetEnumerator()
            {
                // Lets foreach over the table yield ParamsTableRow items directly.
                return Rows.GetEnumerator();
            }
            protected override Type GetRowType()
            {
                return typeof(ParamsTableRow);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ParamsTableRow(builder);
            }
        }
        public class ParamsTableRow : DataRow
        {
            internal ParamsTableRow(DataRowBuilder rb) : base(rb)
            {
            }
            public string ParamName
            {
                get { return (string)this["ParamName"]; }
            }
            public string ParamValue
            {
                get { return (string)this["ParamValue"]; }
                // Writing changes the row state to Modified until AcceptChanges is called.
                set { this["ParamValue"] = value; }
            }
            public string ParamDesc
            {
                get { return (string)this["ParamDesc"]; }
            }
            public int ParamType
            {
                get { return (int)this["ParamType"]; }
            }
        }
        #endregion

        #region BaseDataTable
        public class BaseDataTableDataTable : DataTable
        {
            internal BaseDataTableDataTable() : base("BaseDataTable")
            {
                // The handle is stored as an unsigned 64-bit integer, so a negative or non-numeric
                // FHandle fails the load.
                Columns.Add("FHandle", typeof(ulong));
                Columns.Add("FExpress", typeof(string));
            }
            protected override Type GetRowType()
            {
                return typeof(BaseDataTableRow);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new BaseDataTableRow(builder);
            }
        }
        public class BaseDataTableRow : DataRow
        {
            internal BaseDataTableRow(DataRowBuilder rb) : base(rb)
            {
            }
            public ulong FHandle
            {
                // The cast throws InvalidCastException on a DBNull cell, as do the other getters.
                get { return (ulong)this["FHandle"]; }
            }
            public string FExpress
            {
                get { return (string)this["FExpress"]; }
            }
        }
        #endregion
    }
}
