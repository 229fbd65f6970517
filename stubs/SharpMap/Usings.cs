// Stand-in for the SharpMap library, which no registry here serves. src/ names these namespaces in
// using directives and calls nothing from them: each empty type is there only for those directives.
namespace SharpMap.Rendering
{
    public static class Placeholder
    {
    }
}

namespace SharpMap.Rendering.Thematics
{
    public static class Placeholder
    {
    }
}

namespace SharpMap.Styles
{
    public static class Placeholder
    {
    }
}
