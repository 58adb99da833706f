using System;
using System.Runtime.InteropServices;

namespace DalviVan.Compression
{
    public class LZMA
    {
        #region External functions

        [DllImport("LZMA", EntryPoint = "LzmaCompress")]
        unsafe static extern int LzmaCompress(byte* dest, ref Int64 destLen, byte* src, Int64 srcLen,
            byte* outProps, ref Int64 outPropsSize, int level, UInt32 dictSize, int lc, int lp, int pb, int fb, int numThreads);

        /// <summary>
        /// Decompress 
        /// </summary>
        /// <param name="dest">[Out] Buffer address for receiving decompressed data</param>
        /// <param name="destLen">[In,Out] Size of receiving buffer as indicated by dest. 
        ///      On return it indicates bytes written to the buffer dest.
        /// </param>
        /// <param name="src">[In] The buffer address of the data to be decompressed</param>
        /// <param name="srcLen">[In,Out] Bytes available for decompressing in src buffer. 
        ///      On return it indicates the bytes read from src buffer.</param>
        /// <param name="props">Pointer to first byte in the buffer holding properties</param>
        /// <param name="propsSize">Size of properties buffer.</param>
        [DllImport("LZMA", EntryPoint = "LzmaUncompress")]
        unsafe static extern int LzmaUncompress(byte* dest, ref Int64 destLen, byte* src, ref Int64 srcLen,
            byte* props, Int64 propsSize);

        #endregion

        #region Managed wrappers

        /// <summary>
        /// Compress writes only the stream into dest and the 5 properties bytes into props; callers
        /// must store both, plus the original length, to match the layout Uncompress reads.
        /// </summary>
        public static unsafe bool Compress(byte[] src, byte[] dest, out Int64 destFinalSize, byte[] props)
        {
            destFinalSize = 0;
            // The properties buffer must hold exactly 5 bytes, the size the Uncompress layout
            // assumes.
            if (props.Length != 5)
                return false;
            //Settings:
            //		pos state bits = 2
            //		literal context bits = 3
            //		literal pos state bits = 0
            //		dictionary size = 16777216
            //		fast byten = 32
            //		threads = 2
            fixed (byte* psrc = src, pdest = dest, pprops = props)
            {
                // Passed in as the capacity of dest and overwritten by the native call with the
                // number of compressed bytes written.
                Int64 r = dest.Length;
                Int64 outPropSizes = props.Length;
                // Level 9, 16 MB dictionary, lc 3, lp 0, pb 2, fb 32, two threads.
                int result = LzmaCompress(pdest, ref r, psrc, src.Length, pprops, ref outPropSizes,
                    /*compression level*/ 9, /*dict size*/ 1 << 24, 3, 0, 2, 32, 2);
                // Set even when the call fails, so callers should check the return value before
                // trusting it.
                destFinalSize = r;
                //dest: buffer for storing compressed data
                //destSize: the size of the output buffer from which we can read it.
                //          after calling the function, destSize will contain the length of compressed data available to read
                //src:      the original data
                //srcLen:   the length of data to be compressed.
                //props:    buffer intended for storing compression settings. Settings are outputted to this buffer that need to be saved
                //props.Length: initialized with the length of buffer for properties
                //level: 0-Store; 1-Fastest; 9-Maximum
                //dictSize: dictionary size (up to 8*1024*1024*2045). Use 1<<24 for most.
                //lc: literal context bits (0 - 8). Use 3 for most purposes
                //lp: literal pos state bits (0 - 4) Use 0 for most purposes
                //pb: pos state bits. used to compute value of posState & ((1 << pb) - 1) 0-4 Use 2 for most purposes
                //fb: fast bytes. (5-273) use 32 for most purposes. use 64 for more compression
                //numThreads: <2 - single thread. 2 - multiple; use 2 most of the time
                return result == 0;
            }
        }

        public static unsafe byte[] Uncompress(byte[] src)
        {
            //need to store information about decompressed size
            byte[] dest = null;
            fixed (byte* psrc = src)
            {
                // Layout expected: a 4-byte little-endian uncompressed length, then 5 LZMA
                // properties bytes, then the compressed stream. A 100-byte payload gives srcSize
                // 91.
                Int64 outSize = BitConverter.ToInt32(src, 0);
                Int64 srcSize = src.Length - 9;
                // A negative or oversized length read from the header makes this allocation throw;
                // an input shorter than 4 bytes already throws in BitConverter.
                dest = new byte[outSize];
                fixed (byte* pdest = dest)
                {
                    // Compressed payload starts at offset 9, after the 4-byte size and 5
                    // properties bytes; properties are read from offset 4. The result code is not
                    // checked.
                    LzmaUncompress(pdest, ref outSize, psrc + 5 + 4, ref srcSize, psrc + 4, 5);
                }
            }
            //we need the uncompressed size, we can prepend uncompressed dword.
            return dest;
        }
        #endregion

    }
}
