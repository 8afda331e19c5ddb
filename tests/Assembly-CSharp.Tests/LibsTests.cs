/*
 * Checks code that rests on the stubbed libraries. JSON text must become dungeon-condition rows
 * and reply arrays. The MP3 writer is looked up by name in the game assembly and built by
 * reflection; it must encode half a second of sine tone into real MP3 frames and refuse an
 * unsupported sample rate.
 */
using System;
using System.IO;
using System.Reflection;
using NAudio.Wave;
using Xunit;

// Jobs that rest on the outside-library replacements in stubs/ (JSONObject, the LAME encoder).
public class LibsTests
{
    [Fact]
    public void DungeonConditionsAreReadFromJsonText()
    {
        var json = new JSONObject("{\"DungeonCondition\":[{\"ID\":3,\"Type\":1,\"Parameter\":[5,-1,12]},{\"ID\":4,\"Type\":2}]}");

        var data = new DungeonConditionData(json);

        Assert.Equal(2, data.m_Data.Count);
        Assert.Equal(3, data.m_Data[0].ID);
        // The -1 in the JSON is expected back as 0.
        Assert.Equal(new[] { 5, 0, 12 }, data.m_Data[0].Parameter);
        Assert.Equal(4, data.m_Data[1].ID);
        // A condition without Parameter keeps a null array, not an empty one.
        Assert.Null(data.m_Data[1].Parameter);
    }

    [Fact]
    public void ReplyArraysAreRead()
    {
        int[][] rows = ProtoBase.IntArrayArrayFromJson(new JSONObject("[[1,2,3],[4],[]]", -2, false, true));

        Assert.Equal(new[] { 1, 2, 3 }, rows[0]);
        Assert.Equal(new[] { 4 }, rows[1]);
        Assert.Empty(rows[2]);
    }

    static Stream Mp3Writer(Stream output, WaveFormat format)
    {
        Type writer = typeof(ProtoBase).Assembly.GetType("NAudio.Lame.LameMP3FileWriter");
        try
        {
            return (Stream)Activator.CreateInstance(writer, output, format, 128);
        }
        catch (TargetInvocationException e)
        {
            // Unwraps the reflection wrapper so that callers, such as the Assert.Throws below, see
            // the constructor's own exception type.
            throw e.InnerException;
        }
    }

    [Fact]
    public void Mp3WriterEncodesPcmIntoMp3Frames()
    {
        var output = new MemoryStream();
        var format = new WaveFormat(44100, 16, 1);
        var pcm = new byte[44100];
        for (int i = 0; i < pcm.Length / 2; i++)
        {
            // Builds a 440 Hz tone at amplitude 8000 from 16-bit little-endian samples: 44100
            // bytes hold 22050 mono samples, which is half a second at 44100 Hz.
            short s = (short)(Math.Sin(i * 2 * Math.PI * 440 / 44100) * 8000);
            pcm[2 * i] = (byte)s;
            pcm[2 * i + 1] = (byte)(s >> 8);
        }

        using (var writer = Mp3Writer(output, format))
        {
            writer.Write(pcm, 0, pcm.Length);
            writer.Flush();
        }

        byte[] mp3 = output.ToArray();
        Assert.True(mp3.Length > 1000);
        int sync = Array.FindIndex(mp3, b => b == 0xFF);
        // An MP3 frame starts with eleven set bits: a 0xFF byte followed by a byte whose top three
        // bits are set.
        Assert.True(sync >= 0 && (mp3[sync + 1] & 0xE0) == 0xE0);
        Assert.Throws<ArgumentException>(() => Mp3Writer(new MemoryStream(), new WaveFormat(96000, 16, 1)));
    }
}
