// Stand-in for TextMesh Pro: only the text label that TurnFader writes.
namespace TMPro
{
    public class TMP_Text : UnityEngine.Component
    {
        public string text { get; set; }
    }
}
