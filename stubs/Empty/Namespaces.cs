// Stand-in for packages the scripts import but never call (DOTween, Spine, TextMeshPro, Odin, UniTask, GameFramework,
// QF, unused Loxodon and UnityEngine sub-namespaces): a namespace exists only when it declares a type, so each
// gets one internal placeholder.

namespace DG.Tweening { internal static class NamespaceAnchor { } }
namespace Spine.Unity { internal static class NamespaceAnchor { } }
namespace Spine.TimeLine { internal static class NamespaceAnchor { } }
namespace TMPro { internal static class NamespaceAnchor { } }
namespace Sirenix.OdinInspector { internal static class NamespaceAnchor { } }
namespace Sirenix.Utilities { internal static class NamespaceAnchor { } }
namespace Cysharp.Threading.Tasks { internal static class NamespaceAnchor { } }
namespace GameFramework { internal static class NamespaceAnchor { } }
namespace GameFramework.Event { internal static class NamespaceAnchor { } }
namespace QF { internal static class NamespaceAnchor { } }
namespace QF.Res { internal static class NamespaceAnchor { } }
namespace QF.GraphDesigner { internal static class NamespaceAnchor { } }
namespace QF.Extensions { internal static class NamespaceAnchor { } }
namespace QF.Redux { internal static class NamespaceAnchor { } }
namespace QF.Graphics { internal static class NamespaceAnchor { } }
namespace Loxodon.Framework.Views { internal static class NamespaceAnchor { } }
namespace Loxodon.Framework.Contexts { internal static class NamespaceAnchor { } }
namespace Loxodon.Framework.Commands { internal static class NamespaceAnchor { } }
namespace Loxodon.Framework.Interactivity { internal static class NamespaceAnchor { } }
namespace Loxodon.Framework.EventArgs { internal static class NamespaceAnchor { } }
namespace Loxodon.Framework.Binding.Contexts { internal static class NamespaceAnchor { } }
namespace Loxodon.Framework.Binding.Proxy { internal static class NamespaceAnchor { } }
namespace Loxodon.Framework.Binding.Proxy.Targets { internal static class NamespaceAnchor { } }
namespace Loxodon.Framework.Binding.ViewModel { internal static class NamespaceAnchor { } }
namespace Loxodon.Framework.Binding.Reflection { internal static class NamespaceAnchor { } }
namespace Loxodon.Framework.Binding.Model { internal static class NamespaceAnchor { } }
namespace Loxodon.Framework.Binding.Binders { internal static class NamespaceAnchor { } }
namespace Loxodon.Framework.Binding.Enums { internal static class NamespaceAnchor { } }
namespace UnityEngine.Video { internal static class NamespaceAnchor { } }
namespace UnityEngine.Android { internal static class NamespaceAnchor { } }
namespace UnityEngine.Rendering { internal static class NamespaceAnchor { } }
namespace UnityEngine.Assertions { internal static class NamespaceAnchor { } }
