// Stand-in for the client of the report service, a server that can't be had here. Nothing on
// the write path calls it: callers pass null.
namespace INTEX.DataBase
{
    public class IntexReptServBLClient
    {
    }
}
