// Stand-in for UnityScript's runtime library: player.cs and mainmenu.cs import its namespace and call nothing in it.
namespace UnityScript.Lang
{
}
