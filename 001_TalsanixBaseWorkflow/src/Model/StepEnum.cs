/*
 * Names three workflow steps with fixed integer values counting up from zero.
 */
namespace Talsanix.BaseWorkflow.Model
{
    public enum StepEnum
    {
        /// <summary>
        /// Being zero, this is also the default value of an unset StepEnum.
        /// </summary>
        StepPage1 = 0,
        StepPage2 = 1,
        StepPage3 = 2,  
    }
}
