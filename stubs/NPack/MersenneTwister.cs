// Replacement for the NPack library's MersenneTwister random generator that the battle logic and
// the card draw use: the MT19937 generator, so one seed always gives the same sequence.
namespace NPack
{
	public class MersenneTwister
	{
		const int N = 624, M = 397;
		readonly uint[] mt = new uint[N];
		int mti;

		public MersenneTwister(int seed)
		{
			mt[0] = (uint)seed;
			for (mti = 1; mti < N; mti++)
				mt[mti] = 1812433253u * (mt[mti - 1] ^ (mt[mti - 1] >> 30)) + (uint)mti;
		}

		uint NextUInt()
		{
			if (mti >= N)
			{
				for (int k = 0; k < N; k++)
				{
					uint y = (mt[k] & 0x80000000u) | (mt[(k + 1) % N] & 0x7fffffffu);
					mt[k] = mt[(k + M) % N] ^ (y >> 1) ^ ((y & 1u) != 0 ? 0x9908b0dfu : 0u);
				}
				mti = 0;
			}
			uint v = mt[mti++];
			v ^= v >> 11;
			v ^= (v << 7) & 0x9d2c5680u;
			v ^= (v << 15) & 0xefc60000u;
			v ^= v >> 18;
			return v;
		}

		/// <summary>A number from 0 to maxValue, both included.</summary>
		public int Next(int maxValue)
		{
			return Next(0, maxValue);
		}

		/// <summary>A number from minValue to maxValue, both included.</summary>
		public int Next(int minValue, int maxValue)
		{
			if (maxValue <= minValue)
				return minValue;
			ulong range = (ulong)((long)maxValue - minValue) + 1;
			return (int)(minValue + (long)(NextUInt() % range));
		}

		/// <summary>A number in [0, 1).</summary>
		public float NextSingle()
		{
			return NextSingle(false);
		}

		/// <summary>A number in [0, 1), or [0, 1] when includeOne is set.</summary>
		public float NextSingle(bool includeOne)
		{
			uint v = NextUInt() >> 8;
			return includeOne ? v / (float)0xffffff : v / (float)0x1000000;
		}
	}
}
