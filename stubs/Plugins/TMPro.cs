// Stands in for TextMesh Pro: the scripts only name its namespace (using TMPro;), and a namespace
// is only seen from another assembly when a type is in it.
namespace TMPro
{
    internal static class TMProNamespace { }
}
