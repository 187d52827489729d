// Namespaces the scripts import and call nothing from (a tween library and the engine's social
// platforms); each holds one empty marker so that the import resolves from this assembly.
namespace DG.Tweening { class Marker { } }
namespace UnityEngine.SocialPlatforms.Impl { class Marker { } }
