// Stand-in for the JsonFx library, which V3Manager names in a using directive and from which nothing is used.
namespace JsonFx.Json { }
