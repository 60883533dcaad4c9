/*
 * Defines a typed DataSet of five tables, which the constructor creates and adds and which the
 * properties expose. Each nested table adds its columns in its constructor and overrides
 * GetRowType and NewRowFromBuilder. Because of this, rows that the table creates, including those
 * that ReadXml loads, are typed rows whose properties cast the cell values. ReadXml matches
 * element names against these table and column names, so renaming one here stops that data from
 * loading. 材料形式 and 法兰 have single-column primary keys, which their FindBy methods search.
 */
using System;
using System.Collections;
using System.Data;

namespace 数据结构
{
    /// <summary>
    /// Design database, read from Data\DBData.xml with ReadXml: root element DBDataDataSet, one
    /// element per row named after its table, one child element per column. The column
    /// 法兰体积(立方毫米) is written as 法兰体积_x0028_立方毫米_x0029_, as WriteXml encodes it.
    /// </summary>
    public class DBDataDataSet : DataSet
    {
        /// <summary>
        /// Each field holds the same instance that is added to Tables, so the property and
        /// Tables[name] give the same table.
        /// </summary>
        private 钢材料DataTable table钢材料;
        private 铝材料DataTable table铝材料;
        private 材料形式DataTable table材料形式;
        private 法兰DataTable table法兰;
        private 法兰数据DataTable table法兰数据;

        public DBDataDataSet()
        {
            // Matches the XML root element name.
            DataSetName = "DBDataDataSet";
            table钢材料 = new 钢材料DataTable();
            table铝材料 = new 铝材料DataTable();
            table材料形式 = new 材料形式DataTable();
            table法兰 = new 法兰DataTable();
            table法兰数据 = new 法兰数据DataTable();
            // The order of the Add calls is the order of Tables[index].
            Tables.Add(table钢材料);
            Tables.Add(table铝材料);
            Tables.Add(table材料形式);
            Tables.Add(table法兰);
            Tables.Add(table法兰数据);
        }

        public 钢材料DataTable 钢材料 { get { return table钢材料; } }
        public 铝材料DataTable 铝材料 { get { return table铝材料; } }
        public 材料形式DataTable 材料形式 { get { return table材料形式; } }
        public 法兰DataTable 法兰 { get { return table法兰; } }
        public 法兰数据DataTable 法兰数据 { get { return table法兰数据; } }

        #region 钢材料
        public class 钢材料DataTable : DataTable
        {
            /// <summary>
            /// The base constructor sets TableName, which is the element name that ReadXml maps
            /// into this table.
            /// </summary>
            internal 钢材料DataTable() : base("钢材料")
            {
                Columns.Add("材料名称", typeof(string));
            }
            protected override Type GetRowType()
            {
                return typeof(钢材料Row);
            }
            /// <summary>
            /// The table calls this for each new row, so every row in this table is a 钢材料Row.
            /// GetRowType gives the element type of row arrays the table builds.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new 钢材料Row(builder);
            }
        }
        public class 钢材料Row : DataRow
        {
            internal 钢材料Row(DataRowBuilder rb) : base(rb)
            {
            }
            public string 材料名称
            {
                // Casting throws InvalidCastException when the cell is DBNull.
                get { return (string)this["材料名称"]; }
            }
        }
        #endregion

        #region 铝材料
        public class 铝材料DataTable : DataTable
        {
            /// <summary>
            /// Same layout as 钢材料, under its own table name.
            /// </summary>
            internal 铝材料DataTable() : base("铝材料")
            {
                Columns.Add("材料名称", typeof(string));
            }
            protected override Type GetRowType()
            {
                return typeof(铝材料Row);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new 铝材料Row(builder);
            }
        }
        public class 铝材料Row : DataRow
        {
            internal 铝材料Row(DataRowBuilder rb) : base(rb)
            {
            }
            public string 材料名称
            {
                get { return (string)this["材料名称"]; }
            }
        }
        #endregion

        #region 材料形式
        /// <summary>
        /// Section areas in mm², keyed by spec such as "L63×6", "[10", "-60×6" or "φ90×4".
        /// </summary>
        public class 材料形式DataTable : DataTable, IEnumerable
        {
            internal 材料形式DataTable() : base("材料形式")
            {
                // Columns.Add returns the new column, which becomes the key below.
                DataColumn key = Columns.Add("规格", typeof(string));
                Columns.Add("截面积", typeof(double));
                // The key makes 规格 unique and non-null. A second row with the same spec throws
                // ConstraintException.
                PrimaryKey = new DataColumn[] { key };
            }
            /// <summary>
            /// Null when the spec is not in the table.
            /// </summary>
            public 材料形式Row FindBy规格(string 规格)
            {
                // Searches by the primary key value.
                return (材料形式Row)Rows.Find(规格);
            }
            public IEnumerator GetEnumerator()
            {
                // Makes foreach over the table itself yield its rows, each a 材料形式Row.
                return Rows.GetEnumerator();
            }
            protected override Type GetRowType()
            {
                return typeof(材料形式Row);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new 材料形式Row(builder);
            }
        }
        public class 材料形式Row : DataRow
        {
            internal 材料形式Row(DataRowBuilder rb) : base(rb)
            {
            }
            public string 规格
            {
                get { return (string)this["规格"]; }
            }
            public double 截面积
            {
                // Like the other getters, this throws on a DBNull cell.
                get { return (double)this["截面积"]; }
            }
        }
        #endregion

        #region 法兰
        /// <summary>
        /// Flanges keyed by series such as "100-A": steel pipe outer diameter in mm and flange
        /// volume in mm³.
        /// </summary>
        public class 法兰DataTable : DataTable
        {
            internal 法兰DataTable() : base("法兰")
            {
                DataColumn key = Columns.Add("系列", typeof(string));
                Columns.Add("钢管外径", typeof(double));
                Columns.Add("法兰体积(立方毫米)", typeof(double));
                // Only 系列 is keyed, so two series may share an outer diameter.
                PrimaryKey = new DataColumn[] { key };
            }
            /// <summary>
            /// Null when the series is not in the table.
            /// </summary>
            public 法兰Row FindBy系列(string 系列)
            {
                // Searches 系列, for example "100-A".
                return (法兰Row)Rows.Find(系列);
            }
            protected override Type GetRowType()
            {
                return typeof(法兰Row);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new 法兰Row(builder);
            }
        }
        public class 法兰Row : DataRow
        {
            internal 法兰Row(DataRowBuilder rb) : base(rb)
            {
            }
            public double 钢管外径
            {
                get { return (double)this["钢管外径"]; }
            }
            /// <summary>
            /// The property name differs from the column because a C# identifier cannot hold
            /// parentheses. The indexer uses the real column name.
            /// </summary>
            public double _法兰体积_立方毫米_
            {
                get { return (double)this["法兰体积(立方毫米)"]; }
            }
        }
        #endregion

        #region 法兰数据
        /// <summary>
        /// Standard flange dimensions in mm, one row per nominal size: pipe outer diameter jgdn,
        /// flange outer diameter D, raised face diameter smalld and height f1, bore B, n bolt holes
        /// of diameter L on circle K, thickness C, height H, neck diameter BigN, gasket outer and
        /// inner diameters D2, D1 and thickness T.
        /// </summary>
        public class 法兰数据DataTable : DataTable
        {
            internal 法兰数据DataTable() : base("法兰数据")
            {
                // No primary key is set, so rows are reached by index or by iterating Rows.
                Columns.Add("jgdn", typeof(double));
                Columns.Add("D", typeof(double));
                Columns.Add("smalld", typeof(double));
                Columns.Add("f1", typeof(double));
                Columns.Add("B", typeof(double));
                // n is the only int column. ReadXml converts each element's text to the column's
                // type.
                Columns.Add("n", typeof(int));
                Columns.Add("L", typeof(double));
                Columns.Add("K", typeof(double));
                Columns.Add("C", typeof(double));
                Columns.Add("H", typeof(double));
                Columns.Add("BigN", typeof(double));
                Columns.Add("D2", typeof(double));
                Columns.Add("D1", typeof(double));
                Columns.Add("T", typeof(double));
            }
            protected override Type GetRowType()
            {
                return typeof(法兰数据Row);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new 法兰数据Row(builder);
            }
        }
        public class 法兰数据Row : DataRow
        {
            internal 法兰数据Row(DataRowBuilder rb) : base(rb)
            {
            }
            public double jgdn
            {
                get { return (double)this["jgdn"]; }
            }
            public double D
            {
                get { return (double)this["D"]; }
            }
            public double smalld
            {
                get { return (double)this["smalld"]; }
            }
            public double f1
            {
                get { return (double)this["f1"]; }
            }
            public double B
            {
                get { return (double)this["B"]; }
            }
            public int n
            {
                // The cast is to int, which matches the column type above.
                get { return (int)this["n"]; }
            }
            public double L
            {
                get { return (double)this["L"]; }
            }
            public double K
            {
                get { return (double)this["K"]; }
            }
            public double C
            {
                get { return (double)this["C"]; }
            }
            public double H
            {
                get { return (double)this["H"]; }
            }
            public double BigN
            {
                get { return (double)this["BigN"]; }
            }
            public double D2
            {
                get { return (double)this["D2"]; }
            }
            public double D1
            {
                get { return (double)this["D1"]; }
            }
            public double T
            {
                get { return (double)this["T"]; }
            }
        }
        #endregion
    }
}
