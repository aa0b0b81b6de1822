/*
 * Names three workflow steps, numbered 0, 1 and 2 in order.
 */
using Talsanix.Control;

namespace Talsanix.Workflow.Model
{
    /// <summary>
    /// 步骤枚举
    /// </summary>
    public enum StepEnum
    {
        StepPage1,
        StepPage2,
        StepPage3
    }
}
