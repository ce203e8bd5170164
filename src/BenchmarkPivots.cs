using UnityEngine;

/// <summary>
/// Layout places for one benchmark background: where each PC (null or missing for none) and the
/// sponsor board go. BenchmarkUI copies their rects.
/// </summary>
public class BenchmarkPivots : MonoBehaviour
{
    public RectTransform[] PCs;
    public RectTransform Board;
}
