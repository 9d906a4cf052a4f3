// Stand-in for Prime31's P31RestKit: the game imports the namespace and uses nothing from it.
namespace P31RestKit
{
	internal static class NamespaceMarker
	{
	}
}
