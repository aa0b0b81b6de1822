// 部件引用了以下命名空间，其中暂时没有公开的类型；各放一个内部标记类，使命名空间存在。

namespace Talsanix.Data.Model
{
    /// <summary>
    /// Being internal, static and empty, the class adds no callable member and no public type to
    /// the assembly.
    /// </summary>
    internal static class NamespaceMarker { }
}

namespace Talsanix.Data.Impl
{
    internal static class NamespaceMarker { }
}

namespace Talsanix.Model.DefineModel
{
    internal static class NamespaceMarker { }
}

namespace Talsanix.Util.DataExtension
{
    internal static class NamespaceMarker { }
}
