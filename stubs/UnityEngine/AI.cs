// Stands in for the Unity engine (not rebuilt here): enemy_script names this namespace and uses
// nothing from it.
namespace UnityEngine.AI
{
}
