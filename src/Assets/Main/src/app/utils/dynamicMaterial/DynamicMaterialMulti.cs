using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tints and greys every graphic under its object through one shared material, leaving out the
/// objects in _IgnoreList unless told to include them.
/// </summary>
public class DynamicMaterialMulti : MonoBehaviour
{
    public Color _Color = Color.white;
    public List<GameObject> _IgnoreList = new List<GameObject>();

    private readonly Material m_Material = new Material((Shader)null);
    private bool m_UseIgnoreList = true;

    public void SetColor(Color color)
    {
        _Color = color;
        m_Material.SetColor("_Color", color);
        Apply();
    }

    public void SetGrey(float amount)
    {
        m_Material.SetFloat(DynamicMaterial.GREY_PROPERTY, amount);
        Apply();
    }

    public void SetIgnoreIngnoreList(bool useIgnoreList)
    {
        m_UseIgnoreList = useIgnoreList;
        Apply();
    }

    private void Apply()
    {
        foreach (Graphic graphic in GetComponentsInChildren<Graphic>(true))
        {
            if (!m_UseIgnoreList || !_IgnoreList.Contains(graphic.gameObject))
            {
                graphic.material = m_Material;
            }
        }
    }
}
