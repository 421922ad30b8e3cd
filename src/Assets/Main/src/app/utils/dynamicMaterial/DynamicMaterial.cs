using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Greys out the graphic on its object through its material, creating one if it has none.
/// </summary>
public class DynamicMaterial : MonoBehaviour
{
    public const string GREY_PROPERTY = "_GrayScale";

    public void SetGrey(float amount)
    {
        Graphic graphic = GetComponent<Graphic>();
        if (graphic != null)
        {
            if (graphic.material == null)
            {
                graphic.material = new Material((Shader)null);
            }
            graphic.material.SetFloat(GREY_PROPERTY, amount);
        }
    }
}
