using System;
using System.Text;

namespace Net {
  /// <summary>
  /// Converts between host byte order and big- or little-endian order. Each swap is its own
  /// inverse, so the same call serves both writing and reading.
  /// </summary>
  public class Converter {

    #region Little-Endian / Big-Endian Swap Functions
    /// <summary>
    /// Swap the Big-Endian from a 32 bit integer to little
    /// </summary>
    /// <param name="value">the number to swap</param>
    /// <returns>the newly swapped integer</returns>
    public static int GetBigEndian( int value ) {
      // Swaps only on little-endian hosts; a big-endian host already holds this order.
      if ( BitConverter.IsLittleEndian ) {
        return Converter.swapByteOrder( value );
      } else {
        return value;
      }
    }

    /// <summary>
    /// Swap the Big-Endian from a 16 bit integer to little
    /// </summary>
    /// <param name="value">the number to swap</param>
    /// <returns>the newly swapped integer</returns>
    public static ushort GetBigEndian( ushort value ) {
      if ( BitConverter.IsLittleEndian ) {
        return Converter.swapByteOrder( value );
      } else {
        return value;
      }
    }

    /// <summary>
    /// Swap the Big-Endian from a unsigned 32 bit integer to little
    /// </summary>
    /// <param name="value">the number to swap</param>
    /// <returns>the newly swapped integer</returns>
    public static uint GetBigEndian( uint value ) {
      if ( BitConverter.IsLittleEndian ) {
        return Converter.swapByteOrder( value );
      } else {
        return value;
      }
    }

    /// <summary>
    /// Swap the Big-Endian from a 64 bit integer to little
    /// </summary>
    /// <param name="value">the number to swap</param>
    /// <returns>the newly swapped integer</returns>
    public static long GetBigEndian( long value ) {
      if ( BitConverter.IsLittleEndian ) {
        return Converter.swapByteOrder( value );
      } else {
        return value;
      }
    }

    /// <summary>
    /// Swap the Big-Endian from a Double float number to little
    /// </summary>
    /// <param name="value">the number to swap</param>
    /// <returns>the newly swapped integer</returns>
    public static double GetBigEndian( double value ) {
      if ( BitConverter.IsLittleEndian ) {
        return Converter.swapByteOrder( value );
      } else {
        return value;
      }
    }

    /// <summary>
    /// Swap the Big-Endian from a Float number to little
    /// </summary>
    /// <param name="value">the number to swap</param>
    /// <returns>the newly swapped integer</returns>
    public static float GetBigEndian( float value ) {
      if ( BitConverter.IsLittleEndian ) {
        return Converter.swapByteOrder( value );
      } else {
        return value;
      }
    }

    /// <summary>
    /// Swap the Little-Endian from a 32 bit integer to big
    /// </summary>
    /// <param name="value">the number to swap</param>
    /// <returns>the newly swapped integer</returns>
    public static int GetLittleEndian( int value ) {
      // The mirror of GetBigEndian: swaps only on big-endian hosts.
      if ( BitConverter.IsLittleEndian ) {
        return value;
      } else {
        return Converter.swapByteOrder( value );
      }
    }

    /// <summary>
    /// Swap the Little-Endian from a 32 bit integer to big
    /// </summary>
    /// <param name="value">the number to swap</param>
    /// <returns>the newly swapped integer</returns>
    public static uint GetLittleEndian( uint value ) {
      if ( BitConverter.IsLittleEndian ) {
        return value;
      } else {
        return Converter.swapByteOrder( value );
      }
    }

    /// <summary>
    /// Swap the Little-Endian from a 16 bit integer to big
    /// </summary>
    /// <param name="value">the number to swap</param>
    /// <returns>the newly swapped integer</returns>
    public static ushort GetLittleEndian( ushort value ) {
      if ( BitConverter.IsLittleEndian ) {
        return value;
      } else {
        return Converter.swapByteOrder( value );
      }
    }


    /// <summary>
    /// Swap the Little-Endian from a 64 bit double floating point to big
    /// </summary>
    /// <param name="value">the number to swap</param>
    /// <returns>the newly swapped integer</returns>
    public static double GetLittleEndian( double value ) {
      if ( BitConverter.IsLittleEndian ) {
        return value;
      } else {
        return Converter.swapByteOrder( value );
      }
    }

    /// <summary>
    /// Swap a 32 bit integer byte order
    /// </summary>
    /// <param name="value">the number to swap</param>
    /// <returns>the newly swapped integer</returns>
    private static int swapByteOrder( int value ) {
      // Example: 0x12345678 becomes 0x78563412. Right shifts of a negative int fill with ones, and
      // the masks drop them. The uint mask widens the expression to long, and the cast keeps the
      // low 32 bits.
      int result = (int)((( 0xFF & ( value >> 24 ) ) |
                          ( 0xFF00 & ( value >> 8  ) ) |
                          ( 0xFF0000 & ( value << 8 ) ) |
                          ( 0xFF000000 & ( value << 24 ) )));
      return result;
    }

    /// <summary>
    /// Swap a 64 bit integer byte order
    /// </summary>
    /// <param name="value">the number to swap</param>
    /// <returns>the newly swapped integer</returns>
    private static long swapByteOrder( long value ) {
      // Shifting as ulong keeps the right shifts logical, so no sign bits leak into the result.
      ulong val = (ulong)value;
      // Example: 0x0102030405060708 becomes 0x0807060504030201.
      ulong result = ( 0xFF & ( val >> 56 ) |
                  ( 0xFF00 & ( val >> 40 ) ) |
                  ( 0xFF0000 & ( val >> 24 ) ) |
                  ( 0xFF000000 & ( val >> 8 ) ) |
                  ( 0xFF00000000 & ( val << 8 ) ) |
                  ( 0xFF0000000000 & ( val << 24 ) ) |
                  ( 0xFF000000000000 & ( val << 40 ) ) |
                  ( 0xFF00000000000000 & ( val << 56 ) ) );
      return (Int64)result;
    }

    /// <summary>
    /// Swap a 16 bit integer byte order
    /// </summary>
    /// <param name="value">the number to swap</param>
    /// <returns>the newly swapped integer</returns>
    private static ushort swapByteOrder( ushort value ) {
      // Example: 0x1234 becomes 0x3412.
      ushort result = (ushort)(( 0xFF & ( value >> 8  ) ) |
                               ( 0xFF00 & ( value << 8 ) ) );
      return result;
    }

    /// <summary>
    /// Swap a 32 bit integer byte order
    /// </summary>
    /// <param name="value">the number to swap</param>
    /// <returns>the newly swapped integer</returns>
    private static uint swapByteOrder( uint value ) {
      uint result = ( 0xFF & ( value >> 24 ) ) |
                    ( 0xFF00 & ( value >> 8  ) ) |
                    ( 0xFF0000 & ( value << 8 ) ) |
                    ( 0xFF000000 & ( value << 24 ) );
      return result;
    }

    /// <summary>
    /// Swap a 32 bit floating point byte order
    /// </summary>
    /// <param name="value">the number to swap</param>
    /// <returns>the newly swapped float</returns>
    private static float swapByteOrder( float value ) {
      // Reverses the four bytes of the IEEE 754 representation, as the double overload does.
      byte[] buf = BitConverter.GetBytes( value );
      Array.Reverse( buf, 0, buf.Length );
      return BitConverter.ToSingle( buf, 0 );
    }

    /// <summary>
    /// Swap a 64 bit double floating point byte order
    /// </summary>
    /// <param name="value">the number to swap</param>
    /// <returns>the newly swapped integer</returns>
    private static double swapByteOrder( double value ) {
      // Reverses the eight bytes of the IEEE 754 representation rather than converting the value
      // numerically.
      byte[] buf = BitConverter.GetBytes( value );
      Array.Reverse( buf, 0, buf.Length );
      return BitConverter.ToDouble( buf, 0 );
    }
    #endregion
  }
}
