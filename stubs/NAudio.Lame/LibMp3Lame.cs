// Replacement for the LAME wrapper of the NAudio.Lame library (LibMp3Lame, LAMEPreset) that
// src/NAudio/Lame/LameMP3FileWriter.cs calls: it drives the real MP3 encoder of Debian's
// libmp3lame0 (libmp3lame.so.0) through its C API.
using System;
using System.Runtime.InteropServices;

namespace NAudio.Lame
{
	/// <summary>LAME's preset numbers (lame.h preset_mode): bit rates for ABR, V0..V9 for VBR, and named presets.</summary>
	public enum LAMEPreset
	{
		ABR_8 = 8, ABR_16 = 16, ABR_32 = 32, ABR_48 = 48, ABR_64 = 64, ABR_96 = 96,
		ABR_128 = 128, ABR_160 = 160, ABR_256 = 256, ABR_320 = 320,
		V9 = 410, V8 = 420, V7 = 430, V6 = 440, V5 = 450, V4 = 460, V3 = 470, V2 = 480, V1 = 490, V0 = 500,
		STANDARD = 1001, EXTREME = 1002, INSANE = 1003, STANDARD_FAST = 1004, EXTREME_FAST = 1005,
		MEDIUM = 1006, MEDIUM_FAST = 1007,
	}
}

namespace NAudio.Lame.DLL
{
	/// <summary>One LAME encoder context: set the input, InitParams, Write blocks of samples, Flush, Dispose.</summary>
	public class LibMp3Lame : IDisposable
	{
		/// <summary>
		/// Binds to the system's shared LAME library by its Linux name, libmp3lame.so.0, which
		/// P/Invoke resolves at the first call. The NAudio.Lame package instead loads the 32- or
		/// 64-bit Windows DLL it ships with itself.
		/// </summary>
		const string Lib = "libmp3lame.so.0";

		[DllImport(Lib)] static extern IntPtr lame_init();
		[DllImport(Lib)] static extern int lame_close(IntPtr gfp);
		[DllImport(Lib)] static extern int lame_init_params(IntPtr gfp);
		[DllImport(Lib)] static extern int lame_set_in_samplerate(IntPtr gfp, int rate);
		[DllImport(Lib)] static extern int lame_get_in_samplerate(IntPtr gfp);
		[DllImport(Lib)] static extern int lame_set_num_channels(IntPtr gfp, int channels);
		[DllImport(Lib)] static extern int lame_get_num_channels(IntPtr gfp);
		[DllImport(Lib)] static extern int lame_set_brate(IntPtr gfp, int brate);
		[DllImport(Lib)] static extern int lame_get_brate(IntPtr gfp);
		[DllImport(Lib)] static extern int lame_set_preset(IntPtr gfp, int preset);
		[DllImport(Lib)] static extern int lame_encode_buffer(IntPtr gfp, short[] left, short[] right, int nsamples, byte[] mp3buf, int size);
		[DllImport(Lib)] static extern int lame_encode_buffer_interleaved(IntPtr gfp, short[] pcm, int nsamples, byte[] mp3buf, int size);
		[DllImport(Lib)] static extern int lame_encode_buffer_ieee_float(IntPtr gfp, float[] left, float[] right, int nsamples, byte[] mp3buf, int size);
		[DllImport(Lib)] static extern int lame_encode_buffer_interleaved_ieee_float(IntPtr gfp, float[] pcm, int nsamples, byte[] mp3buf, int size);
		[DllImport(Lib)] static extern int lame_encode_flush(IntPtr gfp, byte[] mp3buf, int size);

		IntPtr context;

		public LibMp3Lame()
		{
			context = lame_init();
			if (context == IntPtr.Zero)
				throw new InvalidOperationException("lame_init failed");
		}

		public int InputSampleRate
		{
			get { return lame_get_in_samplerate(context); }
			set { lame_set_in_samplerate(context, value); }
		}

		public int NumChannels
		{
			get { return lame_get_num_channels(context); }
			set { lame_set_num_channels(context, value); }
		}

		public int BitRate
		{
			get { return lame_get_brate(context); }
			set { lame_set_brate(context, value); }
		}

		public bool SetPreset(LAMEPreset preset)
		{
			return lame_set_preset(context, (int)preset) == 0;
		}

		public bool InitParams()
		{
			int res = lame_init_params(context);
			if (res < 0)
				throw new InvalidOperationException("lame_init_params failed: " + res);
			return true;
		}

		/// <summary>Encodes nSamples samples (all channels together); returns the MP3 bytes written to output.</summary>
		public int Write(short[] samples, int nSamples, byte[] output, int outputSize, bool mono)
		{
			if (mono)
				return Check(lame_encode_buffer(context, samples, samples, nSamples, output, outputSize));
			return Check(lame_encode_buffer_interleaved(context, samples, nSamples / 2, output, outputSize));
		}

		/// <summary>Float samples in -1..1, as NAudio's IEEE float format holds them.</summary>
		public int Write(float[] samples, int nSamples, byte[] output, int outputSize, bool mono)
		{
			if (mono)
				return Check(lame_encode_buffer_ieee_float(context, samples, samples, nSamples, output, outputSize));
			return Check(lame_encode_buffer_interleaved_ieee_float(context, samples, nSamples / 2, output, outputSize));
		}

		public int Flush(byte[] output, int outputSize)
		{
			return Check(lame_encode_flush(context, output, outputSize));
		}

		static int Check(int res)
		{
			if (res < 0)
				throw new InvalidOperationException("LAME encoding failed: " + res);
			return res;
		}

		public void Dispose()
		{
			if (context != IntPtr.Zero)
			{
				lame_close(context);
				context = IntPtr.Zero;
			}
		}
	}
}
