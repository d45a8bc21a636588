// Replacement for 2D Toolkit (tk2d): a sprite is a name; animation clips run on game time and call back on their events and ends.
using UnityEngine;

public class tk2dSpriteDefinition
{
    public string name;
}

public class tk2dSprite : MonoBehaviour
{
    public string spriteName;
    public Vector3 scale = new Vector3(1, 1, 1);

    /// <summary>
    /// Only the name is stored, with no lookup in a sprite collection and no change to a mesh, so
    /// any name is accepted, unlike tk2d, which looks the name up in its collection.
    /// </summary>
    public void SetSprite(string name) { spriteName = name; }
    public tk2dSpriteDefinition GetCurrentSpriteDef() { return new tk2dSpriteDefinition { name = spriteName }; }
    public void FlipX() { scale.x *= -1; }
}

public class tk2dClippedSprite : tk2dSprite { }

public class tk2dSpriteAnimationFrame
{
    public string spriteName;
    public string eventInfo = "";
}

public class tk2dSpriteAnimationClip
{
    public enum WrapMode { Loop, Once }
    public string name;
    public tk2dSpriteAnimationFrame[] frames;
    public float fps;
    public WrapMode wrapMode;
}

public class tk2dSpriteAnimation
{
    public tk2dSpriteAnimationClip[] clips;
}

public class tk2dAnimatedSprite : tk2dSprite
{
    public delegate void AnimationCompleteDelegate(tk2dAnimatedSprite sprite, int clipId);
    public delegate void AnimationEventDelegate(tk2dAnimatedSprite sprite, tk2dSpriteAnimationClip clip, tk2dSpriteAnimationFrame frame, int frameNum);

    public tk2dSpriteAnimation anim;
    public int clipId;
    public bool playAutomatically;
    public AnimationCompleteDelegate animationCompleteDelegate;
    public AnimationEventDelegate animationEventDelegate;

    int current = -1, frame, plays;
    float clipTime;
    bool playing, paused;

    void Start()
    {
        if (playAutomatically) Play();
    }

    public tk2dSpriteAnimationClip CurrentClip { get { return anim.clips[current < 0 ? clipId : current]; } }

    public void Play(string name) { PlayClip(System.Array.FindIndex(anim.clips, c => c.name == name)); }
    public void Play() { PlayClip(current < 0 ? clipId : current); }
    public void Pause() { paused = true; }
    public void Resume() { paused = false; }
    public void Stop() { playing = false; }

    public void StopAndResetFrame()
    {
        Stop();
        spriteName = CurrentClip.frames[0].spriteName;
    }

    public bool IsPlaying(tk2dSpriteAnimationClip clip) { return playing && CurrentClip == clip; }

    void PlayClip(int id)
    {
        current = id;
        clipTime = 0;
        frame = -1;
        playing = true;
        paused = false;
        plays++;
        spriteName = CurrentClip.frames[0].spriteName;
    }

    void Update()
    {
        if (!playing || paused) return;
        tk2dSpriteAnimationClip clip = CurrentClip;
        int count = clip.frames.Length, run = plays;
        clipTime += Time.deltaTime;
        int target = (int)(clipTime * clip.fps + 1e-3f);
        while (frame < target)
        {
            frame++;
            if (clip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Once && frame >= count)
            {
                playing = false;
                if (animationCompleteDelegate != null) animationCompleteDelegate(this, current);
                return;
            }
            tk2dSpriteAnimationFrame shown = clip.frames[frame % count];
            spriteName = shown.spriteName;
            if (shown.eventInfo == "" || animationEventDelegate == null) continue;
            animationEventDelegate(this, clip, shown, frame % count);
            if (run != plays || !playing || !this) return;
        }
    }
}
