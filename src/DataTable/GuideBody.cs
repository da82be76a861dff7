using UnityEngine;

namespace DataTable
{
    /// <summary>
    /// One guide hint shown for a step: text, arrow, effect order and how it moves on.
    /// </summary>
    public class GuideBody
    {
        public EGuideStep Step;
        public string Desc;
        public EGuideDirection Direction;
        public EGuideFrame Frame;
        public Vector2 Offset;
        public int EffectSortingOrder;
        public string EffectSortingLayerName;
        public bool IsForce = true;
        public bool IsClickable = true;
        public bool IsCountdown;
        public float CountdownTime;

        public GuideBody Clone()
        {
            return (GuideBody)MemberwiseClone();
        }
    }
}
