// Namespaces the scripts import and call nothing from (the ad SDK's, a tween library's and the
// engine's social platforms); each holds one empty marker so that the import resolves from this
// assembly.
namespace ConsoliDLL { class Marker { } }
namespace DG.Tweening { class Marker { } }
namespace UnityEngine.SocialPlatforms.Impl { class Marker { } }
