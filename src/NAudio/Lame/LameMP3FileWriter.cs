/*
 * Encodes 16-bit PCM or 32-bit float wave audio, mono or stereo at 8000 to 48000 Hz, into MP3
 * through the LibMp3Lame wrapper and writes the result to a stream. Write copies incoming bytes
 * into an input buffer sized to about one second of audio; whenever it fills, Encode hands it to
 * the delegate chosen at construction, which passes the samples to LAME and writes any MP3 bytes
 * produced. Flush encodes the remainder, drains LAME and drops the output stream, after which
 * encoding throws InvalidOperationException; Dispose calls Flush and then releases LAME.
 */
using System;
using System.IO;
using NAudio.Wave;
using NAudio.Lame.DLL;
using System.Runtime.InteropServices;

namespace NAudio.Lame
{
	/// <summary>
	/// This class writes MP3 data to a .mp3 file or Stream.
	/// </summary>
	internal class LameMP3FileWriter : Stream
	{

		/// <summary>
		/// Set to null by Dispose, after which CanWrite is false and Encode throws.
		/// </summary>
		private LibMp3Lame _lame;

		/// <summary>
		/// Encode uses its channel count to decide whether enough input is buffered.
		/// </summary>
		private readonly WaveFormat inputFormat;
		/// <summary>
		/// Flush sets this to null, which ends all further output.
		/// </summary>
		private Stream             outStream;
		/// <summary>
		/// True only when a file-name constructor created the stream, so Flush and Dispose close it
		/// only in that case.
		/// </summary>
		private bool               disposeOutput;

		/// <summary>
		/// Explicit layout places every typed array reference at offset 16, so one allocated double
		/// array is seen through all six views; its own Length stays the double count, so sizes
		/// come from nBytes and the n-properties.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		private class ArrayUnion
		{
			[FieldOffset(0)]
			public readonly Int32       nBytes;

			[FieldOffset(16)]
			public readonly byte  []    bytes;
			[FieldOffset(16)]
			public readonly short []    shorts;
			[FieldOffset(16)]
			public readonly Int32 []    ints;
			[FieldOffset(16)]
			public readonly Int64 []    longs;
			[FieldOffset(16)]
			public readonly float []    floats;
			[FieldOffset(16)]
			public readonly double []   doubles;

			public ArrayUnion(int reqBytes)
			{
				// Rounds the byte request up to whole doubles: 176400 bytes gives nEle = 176407/8
				// = 22050 and nBytes = 176400, while a request of 10 gives 2 doubles and 16 bytes.
				int nEle = (reqBytes+7) / (sizeof(double));

				// Only the doubles array is allocated; the other views reach it through the shared
				// offset.
				doubles = new double[nEle];
				nBytes  = nEle * sizeof(double);
			}

			/// <summary>
			/// Element counts per view derived from nBytes; with 16 bytes, nShorts is 8 and nFloats
			/// is 4.
			/// </summary>
			public int nShorts { get { return nBytes/sizeof(short);  } }
			public int nInts   { get { return nBytes/sizeof(Int32);  } }
			public int nLongs  { get { return nBytes/sizeof(Int64);  } }
			public int nFloats { get { return nBytes/sizeof(float);  } }
			public int nDoubles{ get { return nBytes/sizeof(double); } }
		}

		/// <summary>
		/// Holds unencoded input; inPosition counts the valid bytes in it.
		/// </summary>
		private ArrayUnion  inBuffer;
		private int         inPosition;
		/// <summary>
		/// Receives MP3 bytes from LAME on each encode or flush call.
		/// </summary>
		protected byte []   outBuffer;

		/// <summary>
		/// Running totals updated by Encode; bytes written by Flush are not added to
		/// OutputByteCount.
		/// </summary>
		private Int64       InputByteCount;
		private Int64       OutputByteCount;

		/// <summary>
		/// Picked once in the constructor from the encoding and channel count.
		/// </summary>
		private delEncode   _encode;


        /// <summary>
        /// Creates a new instance writing to the specified file
        /// </summary>
        public LameMP3FileWriter(string outFileName, WaveFormat format, LAMEPreset quality) :
            this(File.Create(outFileName), format, quality)
        {
            // Runs after the chained constructor has set this to false, so this overload owns the
            // file stream it created.
            this.disposeOutput = true;
        }

		public LameMP3FileWriter(Stream outStream, WaveFormat format, LAMEPreset quality)
		{
			if (outStream == null)
			{
				throw new ArgumentNullException("outStream");
			}

			if (format == null)
			{
				throw new ArgumentNullException("format");
			}

			// The checks accept only mono or stereo, 16-bit PCM or 32-bit IEEE float, at 8000 to
			// 48000 Hz; anything else throws ArgumentException naming format.
			if (format.Channels != 1 && format.Channels != 2)
			{
				throw new ArgumentException(
					string.Format("Unsupported number of channels {0}", format.Channels),
					"format"
				);
			}

			if (format.Encoding != WaveFormatEncoding.Pcm && format.Encoding != WaveFormatEncoding.IeeeFloat)
			{
				throw new ArgumentException(
					string.Format("Unsupported encoding format {0}", format.Encoding.ToString()),
					"format"
				);
			}

			if (format.Encoding == WaveFormatEncoding.Pcm && format.BitsPerSample != 16)
			{
				throw new ArgumentException(
					string.Format("Unsupported PCM sample size {0}", format.BitsPerSample),
					"format"
				);
			}

			if (format.Encoding == WaveFormatEncoding.IeeeFloat && format.BitsPerSample != 32)
			{
				throw new ArgumentException(
					string.Format("Unsupported Float sample size {0}", format.BitsPerSample),
					"format"
				);
			}

			if (format.SampleRate < 8000 || format.SampleRate > 48000)
			{
				throw new ArgumentException(
					string.Format("Unsupported Sample Rate {0}", format.SampleRate),
					"format"
				);
			}

			if (format.Encoding == WaveFormatEncoding.Pcm)
			{
				// Mono maps to the mono encoder; any other channel count, which by now can only be
				// 2, maps to stereo.
				_encode = format.Channels == 1 ? new delEncode(encode_pcm_16_mono) : encode_pcm_16_stereo;
            }
			else
			{
				_encode = format.Channels == 1 ? new delEncode(encode_float_mono) : encode_float_stereo;
            }

            this.inputFormat   = format;
            this.outStream     = outStream;
            this.disposeOutput = false;

            // About one second of input, rounded up by ArrayUnion to a multiple of 8 bytes.
            inBuffer = new ArrayUnion(format.AverageBytesPerSecond);
			// At 44100 Hz this is 44100 * 1.25 + 7200 = 55125 + 7200 = 62325 bytes.
			outBuffer = new byte[(int)(format.SampleRate * 1.25) + 7200];


            // create the LAME wrapper
            _lame = new LibMp3Lame();

            _lame.InputSampleRate = format.SampleRate;
            _lame.NumChannels = format.Channels;

			// Unlike the bit-rate overload, this one configures a preset instead of BitRate before
			// InitParams.
			_lame.SetPreset(quality);
            _lame.InitParams();
		}

		/// <summary>
		/// Creates a new instance writing to the specified file
		/// </summary>
		public LameMP3FileWriter(string outFileName, WaveFormat format, int bitRate) :
			this(File.Create(outFileName), format, bitRate)
		{
			this.disposeOutput = true;
		}


		/// <summary>
		/// Same validation and buffer setup as the preset overload, but sets a fixed BitRate before
		/// InitParams.
		/// </summary>
		public LameMP3FileWriter(Stream outStream, WaveFormat format, int bitRate)
		{
			if (outStream == null)
			{
				throw new ArgumentNullException("outStream");
			}

			if (format == null)
			{
				throw new ArgumentNullException("format");
			}

			if (format.Channels != 1 && format.Channels != 2)
			{
				throw new ArgumentException(
					string.Format("Unsupported number of channels {0}", format.Channels),
					"format"
				);
			}

			if (format.Encoding != WaveFormatEncoding.Pcm && format.Encoding != WaveFormatEncoding.IeeeFloat)
			{
				throw new ArgumentException(
					string.Format("Unsupported encoding format {0}", format.Encoding.ToString()),
					"format"
				);
			}

			if (format.Encoding == WaveFormatEncoding.Pcm && format.BitsPerSample != 16)
			{
				throw new ArgumentException(
					string.Format("Unsupported PCM sample size {0}", format.BitsPerSample),
					"format"
				);
			}

			if (format.Encoding == WaveFormatEncoding.IeeeFloat && format.BitsPerSample != 32)
			{
				throw new ArgumentException(
					string.Format("Unsupported Float sample size {0}", format.BitsPerSample),
					"format"
				);
			}

			if (format.SampleRate < 8000 || format.SampleRate > 48000)
			{
				throw new ArgumentException(
					string.Format("Unsupported Sample Rate {0}", format.SampleRate),
					"format"
				);
			}

			if (format.Encoding == WaveFormatEncoding.Pcm)
			{
				_encode = format.Channels == 1 ? new delEncode(encode_pcm_16_mono) : encode_pcm_16_stereo;
            }
			else
			{
				_encode = format.Channels == 1 ? new delEncode(encode_float_mono) : encode_float_stereo;
			}

			this.inputFormat = format;
			this.outStream = outStream;
			this.disposeOutput = false;

			inBuffer = new ArrayUnion(format.AverageBytesPerSecond);
			outBuffer = new byte[(int)(format.SampleRate * 1.25) + 7200];

			// create the LAME wrapper
			_lame = new LibMp3Lame();

			_lame.InputSampleRate = format.SampleRate;
			_lame.NumChannels = format.Channels;
			_lame.BitRate = bitRate;

			_lame.InitParams();
		}

        protected override void Dispose(bool final)
        {
			// Flush runs only while both LAME and the stream exist, so a second Dispose skips it;
			// Flush already nulls outStream, so the owned-stream check below acts only when Flush
			// was skipped.
			if (_lame != null && outStream != null)
			{
				// Confirm the first time we're going through that this has been done.
				Flush();
			}

			// Best to call our LAME wrapper disposal method, so it is closed correctly.
			if (_lame != null)
			{
				_lame.Dispose();  // close everything down and do housekeeping before closing the stream.
				_lame = null;
			}

			if (outStream != null && disposeOutput) 
			{
				outStream.Dispose();
				outStream = null;
            }

			base.Dispose(final);
		}
		
		/// <summary>
		/// Returns null once Dispose has run.
		/// </summary>
		public LibMp3Lame GetLameInstance()
		{
			return _lame;
		}

		/// <summary>
		/// Each encoder converts inPosition from bytes to elements of its view, e.g. 4096 bytes
		/// become 2048 shorts or 1024 floats, and passes true only for mono.
		/// </summary>
		private int encode_pcm_16_mono()
		{
			return _lame.Write(inBuffer.shorts, inPosition/(sizeof(short)), outBuffer, outBuffer.Length, true);
		}

		private int encode_pcm_16_stereo()
		{
			return _lame.Write(inBuffer.shorts, inPosition/(sizeof(short)), outBuffer, outBuffer.Length, false);
		}

		private int encode_float_mono()
		{
			return _lame.Write(inBuffer.floats, inPosition/(sizeof(float)), outBuffer, outBuffer.Length, true);
		}

		private int encode_float_stereo()
		{
			return _lame.Write(inBuffer.floats, inPosition/(sizeof(float)), outBuffer, outBuffer.Length, false);
		}
		
		/// <summary>
		/// Shared signature of the four encoders; the result is the count of MP3 bytes placed in
		/// outBuffer.
		/// </summary>
		private delegate int delEncode();

		/// <summary>
		/// Sends the buffered input to LAME, writes the MP3 bytes returned, and resets inPosition
		/// so the buffer refills from the start.
		/// </summary>
		private void Encode()
		{
			if (this.outStream == null || _lame == null)
			{
				throw new InvalidOperationException("Output Stream closed.");
			}

			// We never should be encoding with less than 2 bytes per input sample
			if (inPosition < inputFormat.Channels*2)
			{
				return;
			}

			int n = _encode();


			// A zero or negative result writes nothing, yet the input is still counted and cleared
			// below.
			if (n > 0)
			{
				outStream.Write(this.outBuffer, 0, (int)n);
                OutputByteCount += n;
            }

            InputByteCount += inPosition;
			inPosition = 0;
		}

		/// <summary>
        /// <see cref="Stream.CanRead"/>
		/// </summary>
		public override bool CanRead
		{
			get { return false; }
		}

		/// <summary>
		/// <see cref="Stream.CanSeek"/>
		/// </summary>
		public override bool CanSeek
		{
			get { return false; }
		}

		/// <summary>
		/// <see cref="Stream.CanWrite"/>
		/// </summary>
		public override bool CanWrite
		{
			// Turns false once Flush or Dispose has nulled the stream or LAME.
			get { return (outStream != null) && (_lame != null); }
		}

		/// <summary>
		/// <see cref="Stream.Length"/>
		/// </summary>
		public override long Length
		{
			get { return 0; }
		}

		/// <summary>
		/// <see cref="Stream.Position"/>
		/// </summary>
		public override long Position
		{
			get { return 0; }
			set { throw new NotImplementedException(); }
		}

		/// <summary>
		/// <see cref="Stream.Write(Byte[], Int32, Int32)"/>
		/// </summary>
		public override void Write(byte[] buffer, int offset, int count)
		{
			// Copies in chunks no larger than the free space in inBuffer and encodes each time it
			// fills: with 8 bytes of room and 6 used, a 5-byte write copies 2, encodes, then
			// copies 3, which stay pending.
			while (count > 0)
			{
				int n = Math.Min(inBuffer.nBytes-inPosition, count);

				// The byte view writes straight into the shared double array.
				Buffer.BlockCopy(buffer, offset, this.inBuffer.bytes, inPosition, n);

				inPosition += n;
				count -= n;
				offset += n;

				if (inPosition >= inBuffer.nBytes)
				{
					Encode();
				}
			}
		}

		/// <summary>
		/// <see cref="Stream.Flush"/>
		/// </summary>
		public override void Flush()
		{
			// Encodes any partial buffer first, so its samples reach LAME before the final drain.
			if (inPosition > 0)
			{
				Encode();
			}

			int n = _lame.Flush(outBuffer, outBuffer.Length);

			if (n > 0)
			{
				outStream.Write(outBuffer, 0, (int)n);
            }

			// A stream supplied by the caller stays open but is no longer referenced by this
			// writer.
			if (disposeOutput)
			{
				outStream.Dispose();
			}

			outStream = null;
		}
		
		/// <summary>
		/// <see cref="Stream.Read(Byte[], Int32, Int32)"/>
		/// </summary>
		public override int Read(byte[] buffer, int offset, int count)
		{
			// Reading, seeking and setting length throw, consistent with CanRead and CanSeek being
			// false.
			throw new NotImplementedException();
		}

		/// <summary>
		/// <see cref="Stream.SetLength"/>
		/// </summary>
		public override void SetLength(long value)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// <see cref="Stream.Seek"/>
		/// </summary>
		public override long Seek(long offset, SeekOrigin origin)
		{
			throw new NotImplementedException();
		}
	}
}
