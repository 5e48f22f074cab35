// Stand-in for Unity's UI namespace, which View.cs imports and does not use.
namespace UnityEngine.UI { }
