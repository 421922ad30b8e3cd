/*
 * m_Frame of -1 means idle. Update steps at most one frame per call, and Show stops play once it
 * passes the last frame.
 */
using UnityEngine;

/// <summary>
/// Plays its frames once on its SpriteRenderer, from the frame given to GotoAndPlay.
/// </summary>
public class SpriteSheet : MonoBehaviour
{
    public Sprite[] _Frames = new Sprite[0];
    public float _FrameTime = 0.05f;

    private int m_Frame = -1;
    private float m_Elapsed;

    public void GotoAndPlay(int frame)
    {
        m_Frame = frame;
        m_Elapsed = 0f;
        Show();
    }

    private void Update()
    {
        if (m_Frame < 0)
        {
            return;
        }
        m_Elapsed += Time.deltaTime;
        if (m_Elapsed >= _FrameTime)
        {
            // Subtracting keeps the leftover time: with 0.05 s frames, 0.07 s elapsed leaves 0.02
            // s toward the next frame.
            m_Elapsed -= _FrameTime;
            m_Frame++;
            Show();
        }
    }

    private void Show()
    {
        if (m_Frame >= _Frames.Length)
        {
            m_Frame = -1;
            return;
        }
        GetComponent<SpriteRenderer>().sprite = _Frames[m_Frame];
    }
}
