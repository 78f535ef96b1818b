// Stand-in for the device music player plug-in (not the real one): in place of the device's picker
// and library, showMediaPicker queues every file of the folder named by MEDIA_LIBRARY, titled by
// its name without extension. A queue with a current place, playing or not, volume, repeat, shuffle.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

public enum MusicRepeatMode { None, One, All }
public enum MusicShuffleMode { Off, On }

public class MediaPlayerTrack
{
    public string title;
}

public static class MediaPlayerBinding
{
    static List<MediaPlayerTrack> queue = new List<MediaPlayerTrack>();
    static int current;
    static bool playing;
    static float volume = 1;
    static MusicRepeatMode repeat;


    public static void showMediaPicker()
    {
        string folder = Environment.GetEnvironmentVariable("MEDIA_LIBRARY");
        queue = folder == null || !Directory.Exists(folder) ? new List<MediaPlayerTrack>()
            : Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => new MediaPlayerTrack { title = Path.GetFileNameWithoutExtension(f) }).ToList();
        current = 0;
    }

    public static void mediaPlayerPlay() { playing = queue.Count > 0; }
    public static void mediaPlayerPause() { playing = false; }
    public static bool mediaPlayerIsPlaying() { return playing; }
    public static void mediaPlayerSetVolume(float value) { volume = value; }
    public static MediaPlayerTrack mediaPlayerGetCurrentTrack() { return queue.Count == 0 ? null : queue[current]; }

    public static void setRepeatAndShuffle(MusicRepeatMode repeatMode, MusicShuffleMode shuffleMode)
    {
        repeat = repeatMode;
        if (shuffleMode == MusicShuffleMode.On)
        {
            Random random = new Random();
            queue = queue.OrderBy(t => random.Next()).ToList();
        }
    }

    public static void mediaPlayerSkipToNextItem() { Skip(1); }
    public static void mediaPlayerSkipToPreviousItem() { Skip(-1); }
    // Moves through the queue, wrapping round under repeat All and stopping at the ends otherwise.
    static void Skip(int step)
    {
        if (queue.Count == 0) return;
        int next = current + step;
        if (repeat == MusicRepeatMode.All) current = (next + queue.Count) % queue.Count;
        else if (next >= 0 && next < queue.Count) current = next;
    }

    internal static void Reset()
    {
        queue.Clear();
        current = 0;
        playing = false;
        volume = 1;
        repeat = MusicRepeatMode.None;
    }
}
