// Stand-in for the SharpMap library, which no registry here serves: a vector layer and its provider
// of geometries.
using System.Collections.Generic;
using SharpMap.Data.Providers;
using SharpMap.Geometries;

namespace SharpMap.Data.Providers
{
    public interface IProvider
    {
    }

    public class GeometryProvider : IProvider
    {
        public GeometryProvider(List<Geometry> geometries) { Geometries = geometries; }

        public List<Geometry> Geometries { get; set; }
    }
}

namespace SharpMap.Layers
{
    public class VectorLayer
    {
        public IProvider DataSource { get; set; }
    }
}
