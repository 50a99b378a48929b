// Stands in for the namespaces of the engine's UI module and two input/animation plugins, which the
// scripts name in `using` lines and use nothing from. A namespace with no type in it does not reach
// another assembly, so each holds one internal marker.
namespace UnityEngine.UI { internal class NamespaceMarker { } }
namespace CnControls { internal class NamespaceMarker { } }
namespace SA.Common.Animation { internal class NamespaceMarker { } }
