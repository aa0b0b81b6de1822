/*
 * Declares an empty model class that has no members or behavior.
 */
namespace Talsanix.BaseWorkflow.Control {
namespace Model {
public class P_BaseExampleDllModel {
}
}
}
