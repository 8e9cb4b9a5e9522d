/*
 * Applies a tint color and an optional main texture to renderers through a MaterialPropertyBlock.
 * UpdateRenderers walks this object's hierarchy and collects renderers until it meets a child with
 * its own holder; it records that child instead of descending into it. Setting TintColor writes to
 * the renderers and passes the color on to the child holders, but MainTex is not passed on. The
 * scan and the write run on Awake and whenever inspector values change.
 */
using System.Collections.Generic;
using UnityEngine;

public class PropertyBlockHolder : MonoBehaviour
{
    protected List<Renderer> Renderers = new List<Renderer>();

    private List<PropertyBlockHolder> ChildHolders = new List<PropertyBlockHolder>();
    private MaterialPropertyBlock _block;
    
    [SerializeField]
    private Color _TintColor = Color.gray;
    
    public Color TintColor
    {
        get => _TintColor;
        set
        {
            _TintColor = value;
            OverridePropertyToAllRenderers();

            ChildHolders.ForEach((c =>
            {
                c.TintColor = value;
            }));
        }
    }

    [SerializeField]
    private Texture _MainTex;

    private static readonly int TintColorId = Shader.PropertyToID("_TintColor");

    private static readonly int MainTexId = Shader.PropertyToID("_MainTex");

    public Texture MainTex
    {
        get => _MainTex;
        set
        {
            _MainTex = value;
            OverridePropertyToAllRenderers();
        }
    }

    public void AddChild(PropertyBlockHolder item)
    {
        if (item != null)
        {
            ChildHolders.Add(item);
        }
    }

    public void RemoveChild(PropertyBlockHolder item)
    {
        ChildHolders.Remove(item);
    }

    protected IEnumerable<PropertyBlockHolder> GetAllChildHolders()
    {
        return ChildHolders;
    }

    void OnValidate()
    {
        UpdateRenderers();
        OverridePropertyToAllRenderers();
    }

    protected void Awake()
    {
        OnValidate();
    }

    protected virtual void UpdateRenderers()
    {
        _block = new MaterialPropertyBlock();
        Renderers.Clear();
        ChildHolders.Clear();
        UpdateRenderers(transform);
        Renderers.RemoveAll(r => r == null);
    }

    private void UpdateRenderers(Transform node)
    {
        // The root is skipped here because it carries this component, and checking it would stop
        // the walk at itself.
        var holder = node == transform ? null : node.GetComponent<PropertyBlockHolder>();
        if (holder)
        {
            ChildHolders.Add(holder);
        }
        else
        {
            // Nodes without a Renderer add null here, and the RemoveAll after the walk drops those
            // entries.
            Renderers.Add(node.GetComponent<Renderer>());
            for (int i = node.childCount - 1; i >= 0; i--)
            {
                UpdateRenderers(node.GetChild(i));
            }
        }
    }

    private void OverridePropertyToAllRenderers()
    {
        foreach (var renderer in Renderers)
        {
            // Reading the current block first keeps other properties already set on the renderer.
            // The texture is written only when one is assigned.
            renderer.GetPropertyBlock(_block);
            if (_MainTex != null)
            {
                _block.SetTexture(MainTexId, _MainTex);
            }

            _block.SetColor(TintColorId, _TintColor);
            renderer.SetPropertyBlock(_block);
        }
    }
    
    void OnDestroy()
    {
        _block = null;
    }

}
