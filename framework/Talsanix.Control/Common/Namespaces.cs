// 被部件导入但没有类型的命名空间(Talsanix.Control.Control、.Expand、.Common)
namespace Talsanix.Control.Control { internal static class NamespaceHolder { } }
namespace Talsanix.Control.Expand { internal static class NamespaceHolder { } }
namespace Talsanix.Control.Common { internal static class NamespaceHolder { } }
