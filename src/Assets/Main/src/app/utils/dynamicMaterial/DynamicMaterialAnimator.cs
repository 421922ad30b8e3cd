using UnityEngine;

/// <summary>
/// Makes its sprite shine: the material colour swings between white and _ColorShiny.
/// </summary>
public class DynamicMaterialAnimator : MonoBehaviour
{
    public Color _ColorShiny = Color.white;
    public float _Speed = 4f;

    private void Update()
    {
        SpriteRenderer sprite = GetComponent<SpriteRenderer>();
        if (sprite != null)
        {
            sprite.material.color = Color.Lerp(Color.white, _ColorShiny, Mathf.PingPong(Time.time * _Speed, 1f));
        }
    }
}
