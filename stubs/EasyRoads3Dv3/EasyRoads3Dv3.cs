// Stand-in for the EasyRoads3Dv3 road tool: the scripts import its namespace and use nothing from it,
// so the namespace is all there is.
namespace EasyRoads3Dv3
{
    public static class EasyRoads3DStandIn { }
}
