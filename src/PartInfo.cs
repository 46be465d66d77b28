/*
 * Controls background layer tints for boss fights. Awake records each layer's starting color.
 * BossOn and BossOff then loop every layer between its current color and a target built from that
 * recorded color: a brighter, redder tint for BossOn and only brighter for BossOff. The first
 * instance to wake becomes Instance.
 */
using UnityEngine;
using System;
using DG.Tweening;

public class PartInfo :MonoBehaviour {
    public static PartInfo Instance = null;
    [Serializable]
    public class InfoDefine
    {
        public float m_StartPosition;
        public float m_EndPosition = 100f;
    }

    public InfoDefine[] m_InfoDefines;

    public SpriteRenderer[] m_WhiteLayers;
    private Color[] m_WhiteLayerColors;
    // Use this for initialization
    void Awake () {
        // A later instance still caches its own colors but never replaces the existing Instance.
        if(Instance == null)
        {
            Instance = this;
        }

        // Cached before any tween runs, so BossOn and BossOff always build on the original colors,
        // not on a half-tweened one.
        m_WhiteLayerColors = new Color[m_WhiteLayers.Length];
        int len = m_WhiteLayers.Length;
        for(int i=0;i< len; ++i)
        {
            m_WhiteLayerColors[i] = m_WhiteLayers[i].color;
        }
    }
	
	void Start () {
	}

    public void BossOn()
    {
        print("Boss On");
        int len = m_WhiteLayers.Length;
        for(int i=0; i< len; i++)
        {
            Color newColor = m_WhiteLayerColors[i];
            newColor.a += 0.2f;
            newColor.r += 0.5f;

            m_WhiteLayers[i].DOKill(false);
            // Deeper layers pulse more slowly: layer 0 takes 1 s per half-cycle, layer 2 takes 2
            // s.
            m_WhiteLayers[i].DOColor(newColor, i * 0.5f + 1f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutQuad);
        }
    }

    public void BossOff()
    {
        int len = m_WhiteLayers.Length;
        for(int i = 0; i < len; i++)
        {
            Color newColor = m_WhiteLayerColors[i];
            newColor.a += 0.2f;            

            // Killing the running tween is what switches a layer from the red pulse to the plain
            // one.
            m_WhiteLayers[i].DOKill(false);
            m_WhiteLayers[i].DOColor(newColor, i * 0.5f + 1f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutQuad);
        }
    }

    void OnDestroy()
    {
        if(Instance == this)
        {
            Instance = null;
        }
    }
}
