// Stand-in for VALDAVIOLib, the namespace of a COM type library that this machine can't have.
// FormSet imports the namespace but uses none of its members, so it is declared empty.
namespace VALDAVIOLib
{
}
