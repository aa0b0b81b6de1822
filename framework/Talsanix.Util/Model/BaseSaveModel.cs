/*
 * Carries one base-data save between caller and saver: the save type and statement, the target
 * table, the key field and its value, the module code and version number, and FaultMsg for why the
 * save failed.
 */
namespace Talsanix.Model
{
    /// <summary>
    /// 基础资料面板保存参数
    /// </summary>
    public class BaseSaveModel
    {
        public SaveType BaseSaveType { get; set; }

        /// <summary>
        /// 保存语句
        /// </summary>
        public string BaseSql { get; set; }

        public string TableName { get; set; }

        public string KeyField { get; set; }

        public string FieldValue { get; set; }

        /// <summary>
        /// 模块编码
        /// </summary>
        public string MenuCode { get; set; }

        public int NewVer { get; set; }

        /// <summary>
        /// 保存失败的原因
        /// </summary>
        public string FaultMsg { get; set; }
    }
}
