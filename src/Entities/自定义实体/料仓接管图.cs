using System;
using System.Collections;
using 数据结构;

namespace 自定义实体
{
    /// <summary>
    /// 接管图. The nozzle itself comes with the template; the parameter grid of its
    /// frmJieGuanChild edits its values, which are sent to the template labels on Update.
    /// </summary>
    [Serializable]
    public class 料仓接管图 : OPClass
    {
        // 参数名 -> 参数值, written by the grid.
        private Hashtable values = new Hashtable();
        /// <summary>
        /// 窗体 must be a frmJieGuanChild; the grid lists the template's parameters.
        /// </summary>
        public override void LoadDoc(string fName)
        {
            base.LoadDoc(fName);
            (窗体 as frmJieGuanChild).SetParamGrid(values, calYT.HDataSet.ParamsTable, this);
        }
        /// <summary>
        /// Same rule as 扩充哑图: ParamType 0 is sent bare, any other type in double quotes.
        /// Names that are not in the parameter table are skipped.
        /// </summary>
        protected override void UpdateHandleData()
        {
            base.UpdateHandleData();
            foreach (可计算哑图数据.ParamsTableRow r in calYT.HDataSet.ParamsTable)
            {
                if (values.Contains(r.ParamName))
                {
                    if (r.ParamType == 0)
                    {
                        calYT.参数值.Add(r.ParamName + "=" + values[r.ParamName].ToString());
                    }
                    else
                    {
                        calYT.参数值.Add(r.ParamName + "=\"" + values[r.ParamName].ToString() + "\"");
                    }
                }
            }
        }
    }
}
