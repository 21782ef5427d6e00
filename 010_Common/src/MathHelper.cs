using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;


namespace Common
{
  public static class MathHelper
  {
    private static readonly Regex DecimalsCountRegex = new Regex( @"(\d+\.\d+)|(\d+)", RegexOptions.Compiled );
    private static readonly Regex NonNumericRegex = new Regex( @"\D", RegexOptions.Compiled );

    /// <summary>
    /// Расчет положения указанного значения в пределах интервала
    /// </summary>    
    [MethodImpl( MethodImplOptions.NoInlining )]
    public static int Clamp( int value, int minimum, int maximum )
    {
      // An inverted interval is rejected before the value is compared, so no result is ever
      // outside [minimum, maximum].
      if ( minimum > maximum )
      {
        throw new ArgumentOutOfRangeException( "minimum" );
      }

      if ( value < minimum )
      {
        return minimum;
      }

      if ( value > maximum )
      {
        return maximum;
      }

      return value;
    }


    /// <summary>
    /// Расчет положения указанного значения в пределах интервала
    /// </summary>    
    [MethodImpl( MethodImplOptions.NoInlining )]
    public static double Clamp( double value, double minimum, double maximum )
    {
      // NaN fails both comparisons below and comes back unchanged.
      if ( minimum > maximum )
      {
        throw new ArgumentOutOfRangeException( "minimum" );
      }

      if ( value < minimum )
      {
        return minimum;
      }

      if ( value > maximum )
      {
        return maximum;
      }

      return value;
    }


    /// <summary>
    /// Расчет попадания числа в заданный заход (включая граничные точки)
    /// </summary>    
    [MethodImpl( MethodImplOptions.NoInlining )]
    public static bool Between( this int value, int min, int max )
    {
      // Both ends are included, so 5.Between(5, 5) is true; with min greater than max the result
      // is always false.
      return value >= min && value <= max;
    }


    /// <summary>
    /// Преобразование строки в число доступно только при соблюдении соглашений о формате строки:
    /// строка - это целое число без разделителей. Например, "-231985".
    /// Для получения числа из более сложной строки надо применять классы из System.Regex
    /// или System.Globalization. Обратитесь пожалуйста к программисту при возникновении данной ошибки.
    /// </summary>    
    [MethodImpl( MethodImplOptions.NoInlining )]
    public static int IntParse( string value )
    {
      int result  = 0;
      int i       = 0;

      // A leading non-digit such as a sign is skipped; other characters are folded in as raw digit
      // codes with no check. A null or empty string fails on value[0].
      if ( !Char.IsNumber( value[ 0 ]))
      {
        i = 1;
      }

      for ( ; i < value.Length; i++ )
      {
        char ch = value[ i ];
        // Subtracting 48, the code of '0', turns a digit character into its value: "-231" gives
        // 231 and is then negated.
        result = ( 10 * result ) + ( ch - 48 );
      }

      if ( value[ 0 ] == '-' )
      {
        result *= -1;
      }

      return result;
    }


    /// <summary>
    /// Округление всех вещественных полей у указанного объекта
    /// (как последствие, изменение его состояния)
    /// </summary>    
    [MethodImpl( MethodImplOptions.NoInlining )]
    public static void RoundDoubles( object obj, int decimalsCount )
    {
      if ( obj == null )
      {
        throw new ArgumentNullException( "obj" );
      }

      if ( decimalsCount < 0 )
      {
        throw new ArgumentException( "decimalsCount cannot be negative" );
      }

      foreach ( PropertyInfo prop in obj.GetType().GetProperties( BindingFlags.Public | BindingFlags.Instance ))
      {
        // Only writable public instance properties of type double are rounded; fields, float,
        // decimal and nullable double are left alone.
        if ( !prop.CanWrite || prop.PropertyType != typeof( double ))
        {
          continue;
        }

        // Math.Round with no mode given rounds halves to even, so 2.5 rounded to 0 places becomes
        // 2.
        double newValue = Math.Round(( double )prop.GetValue( obj, null ), decimalsCount );
        prop.SetValue( obj, newValue, null );
      }
    }


    /// <summary>
    /// Расчет схлопывания двух чисел до параметра-отношения (если это применимо)
    /// <para>Например, 25 и 100 схлопываются до 1 и 4</para>
    /// </summary>    
    [MethodImpl( MethodImplOptions.NoInlining )]
    public static KeyValuePair<int, int> CalculateRatio( int a, int b )
    {
      // A zero has every number as a divisor and would not reduce, so it is returned unchanged.
      if ( a == 0 || b == 0 )
      {
        return new KeyValuePair<int, int>( a, b );
      }

      var i = 2;

      // This looks for the smallest common divisor from 2 up to 1000; when none is found the pair
      // is already reduced and returned as is.
      while ( a % i != 0 || b % i != 0 )
      {
        i++;

        if ( i > 1000 )
        {
          return new KeyValuePair<int, int>( a, b );
        }
      }

      // The recursion repeats until no common divisor remains: 25 and 100 divide by 5 twice,
      // giving 1 and 4.
      return CalculateRatio( a / i, b / i );
    }


    /// <summary>
    /// Вычисление максимального значения из указанных чисел
    /// </summary>    
    [MethodImpl( MethodImplOptions.NoInlining )]
    public static int Max( params int[] numbers )
    {
      if ( numbers == null )
      {
        throw new ArgumentNullException( "numbers" );
      }

      if ( numbers.Length == 0 )
      {
        throw new ArgumentEmptyException( "numbers" );
      }

      int result = numbers[ 0 ];

      for ( int i = 1; i < numbers.Length; i++ )
      {
        int current = numbers[ i ];
        result = System.Math.Max( result, current );
      }

      return result;
    }


    /// <summary>
    /// Вычисление минимального значения из указанных чисел
    /// </summary>    
    [MethodImpl( MethodImplOptions.NoInlining )]
    public static int Min( params int[] numbers )
    {
      if ( numbers == null )
      {
        throw new ArgumentNullException( "numbers" );
      }

      if ( numbers.Length == 0 )
      {
        throw new ArgumentEmptyException( "numbers" );
      }

      int result = numbers[ 0 ];

      for ( int i = 1; i < numbers.Length; i++ )
      {
        int current = numbers[ i ];
        result = System.Math.Min( result, current );
      }

      return result;
    }


    /// <summary>
    /// Вычисление расстояния между двумя точками
    /// </summary>    
    [MethodImpl( MethodImplOptions.NoInlining )]
    public static double GetDistanceBetweenPoints( Point p, Point q )
    {
      double dx = p.X - q.X;
      double dy = p.Y - q.Y;

      // The result is narrowed to float precision before being returned as double.
      return ( float )Math.Sqrt( dx * dx + dy * dy );
    }


    /// <summary>
    /// Получение количества знаков после запятой в заданном числе.
    /// </summary>    
    [MethodImpl( MethodImplOptions.NoInlining )]
    public static int GetDecimalPlacesCount( float number )
    {
      // "F99" writes the number in fixed notation with no exponent, so the split below sees a
      // single run of digits.
      string val  = number.ToString( "F99", CultureInfo.InvariantCulture );
      string[] m  = DecimalsCountRegex.Split( val );

      // Split keeps the captured groups; a single element means nothing matched.
      if ( m.Length == 1 )
      {
        return 0;
      }

      // With three elements the digits after the point in the second element are counted,
      // without the trailing zeros that "F99" pads with.
      if ( m.Length == 3 )
      {
        string test = m[ 1 ].Substring( m[ 1 ].IndexOf( '.' ) + 1 ).TrimEnd( '0' );
        return NonNumericRegex.Replace( test, String.Empty ).Length;
      }

      throw new ArgumentException( "Кажется, что в строке записаны число и какой-то аллогоритм, почему так: " );
    }


    /// <summary>
    /// Получение количества знаков после запятой в заданном числе.
    /// </summary>    
    [MethodImpl( MethodImplOptions.NoInlining )]
    public static int GetDecimalPlacesCount( double number )
    {
      string val  = number.ToString( "F99", CultureInfo.InvariantCulture );
      string[] m  = DecimalsCountRegex.Split( val );

      if ( m.Length == 1 )
      {
        return 0;
      }

      if ( m.Length == 3 )
      {
        string test = m[ 1 ].Substring( m[ 1 ].IndexOf( '.' ) + 1 ).TrimEnd( '0' );
        return NonNumericRegex.Replace( test, String.Empty ).Length;
      }

      throw new ArgumentException( "Кажется, что в строке записаны число и какой-то аллогоритм, почему так: " );
    }


    /// <summary>
    /// Получение количества знаков после запятой в заданном числе.
    /// </summary>    
    [MethodImpl( MethodImplOptions.NoInlining )]
    public static int GetDecimalPlacesCount( decimal number )
    {
      string val  = number.ToString( "F99", CultureInfo.InvariantCulture );
      string[] m  = DecimalsCountRegex.Split( val );

      if ( m.Length == 1 )
      {
        return 0;
      }

      if ( m.Length == 3 )
      {
        string test = m[ 1 ].Substring( m[ 1 ].IndexOf( '.' ) + 1 ).TrimEnd( '0' );
        return NonNumericRegex.Replace( test, String.Empty ).Length;
      }

      throw new ArgumentException( "Кажется, что в строке записаны число и какой-то аллогоритм, почему так: " );
    }


    /// <summary>
    /// Проверка строки на содержание чисел.
    /// </summary>
    [MethodImpl( MethodImplOptions.NoInlining )]
    public static bool IsNumeric( string value )
    {
      if ( String.IsNullOrEmpty( value ))
      {
        return false;
      }

      decimal num;
      return decimal.TryParse( value, out num );
    }


    /// <summary>
    /// Превращение числа с плавающей запятой в вещественное.
    /// </summary>    
    [MethodImpl( MethodImplOptions.NoInlining )]
    public static double ToDouble( this float value )
    {
      // The float is routed through its shortest decimal text, so 0.1f turns into 0.1 rather than
      // the widened binary value 0.100000001490116.
      return double.Parse( value.ToString( CultureInfo.InvariantCulture ), CultureInfo.InvariantCulture );
    }


    /// <summary>
    /// Превращение вещественного числа в число с плавающей запятой.
    /// </summary>    
    [MethodImpl( MethodImplOptions.NoInlining )]
    public static float ToSingle( this double value )
    {
      return ( float )value;
    }


    /// <summary>
    /// Получение разницы двух чисел в процентом соотношении
    /// </summary>    
    [MethodImpl( MethodImplOptions.NoInlining )]
    public static double PercentDifference( double a, double b )
    {
      // a is the base of the division, so zero or negative bases are rejected.
      if ( a <= 0 )
      {
        throw new ArgumentException( "Число a не может быть меньше или равно нулю!" );
      }

      // A result of 0 means equal values: a = 50, b = 75 gives 50, and b = 25 gives -50.
      return b / a * 100 - 100;
    }


    /// <summary>
    /// Получение разницы двух чисел в процентом соотношении
    /// </summary>    
    [MethodImpl( MethodImplOptions.NoInlining )]
    public static decimal PercentDifference( decimal a, decimal b )
    {
      if ( a <= 0 )
      {
        throw new ArgumentException( "Число a не может быть меньше или равно нулю!" );
      }

      return b / a * 100 - 100;
    }


    /// <summary>
    /// Смещает значение на указанный процент (может быть как положительным, так и отрицательным)
    /// </summary>    
    [MethodImpl( MethodImplOptions.NoInlining )]
    public static double AdjustNumber( double number, double percent )
    {
      // number 200 with percent -10 gives 180.
      return number + ( number / 100 * percent );
    }


    /// <summary>
    /// Вычисляет указанный процент от значения
    /// </summary>    
    [MethodImpl( MethodImplOptions.NoInlining )]
    public static decimal GetPercentValue( decimal number, decimal percent )
    {
      // number 200 with percent 15 gives 30.
      return number / 100 * percent;
    }


    /// <summary>
    /// Вычисляет конечную точку (Y), находящуюся на отрезке внутри указанной области (выбирается ближайшая),
    /// если конечная точка уже входит в область, метод вернет её же
    /// </summary>    
    [MethodImpl( MethodImplOptions.NoInlining )]
    public static PointF CalculateVisibleOutPoint( PointF pointIn, PointF pointOut, RectangleF area )
    {
      PointF result;
      var scrollByX = false;

      if ( ContainsInclusive( area, pointOut ))
      {
        return pointOut;
      }

      // When pointOut lies within the X span of the area, only the top or bottom edge can be the
      // exit, so that edge is tried first.
      if ( pointOut.X < area.X || area.X + area.Width < pointOut.X )
      {
        scrollByX = true;
        result    = PointOnXBorder( pointIn, pointOut, area );
      }
      else
      {
        result = PointOnYBorder( pointIn, pointOut, area );
      }

      // The first border hit can fall outside the area along the other axis (a steep line leaving
      // through the top edge), so the other border is tried instead.
      if ( !ContainsInclusive( area, result ))
      {
        if ( scrollByX )
        {
          result = PointOnYBorder( pointIn, pointOut, area );
        }
        else
        {
          result = PointOnXBorder( pointIn, pointOut, area );
        }
      }

      return result;
    }


    private static bool ContainsInclusive( RectangleF area, PointF point )
    {
      return area.X <= point.X && point.X <= area.X + area.Width
          && area.Y <= point.Y && point.Y <= area.Y + area.Height;
    }


    /// <summary>
    /// Вычисляет промежуточные точки на указанной линии с заданным разделителем (минимальное расстояние между точками)
    /// </summary>
    [MethodImpl( MethodImplOptions.NoInlining )]
    public static PointF[] CalculateLinePoints( PointF a, PointF b, float widthSeparator )
    {
      if ( widthSeparator <= 0 )
      {
        throw new ArgumentException( "Расстояние между точками не может быть меньше самой точки!" );
      }

      var result = new List<PointF>();

      // A vertical line has an infinite slope in PointOnLine, so it is stepped along Y here
      // instead.
      if ( a.X == b.X )
      {
        // Если линия вертикально, то нам важно определить только Y, которые будут уменьшаться или увеличиваться
        float x = a.X;
        float width = Math.Abs(a.Y - b.Y);
        float startY = a.Y < b.Y ? a.Y : b.Y;
        float lastY = startY + width;

        // Float accumulation can drift past lastY, so the exact end point may or may not be
        // included.
        for ( float y = startY; y <= lastY; y += widthSeparator )
        {
          result.Add( new PointF( x, y ));
        }
      }
      else
      {
        PointF p, q;

        // Points are ordered left to right, so the result runs from the smaller X whatever order a
        // and b were passed in.
        if ( a.X > b.X )
        {
          p = b;
          q = a;
        }
        else
        {
          p = a;
          q = b;
        }

        float factor  = q.X - p.X;
        float i       = 0;
        float widthX  = 0;

        // The count of points comes from the X span alone: with p.X 0, q.X 10 and separator 4 the
        // points sit at x 0, 4 and 8, so the spacing along the slope is larger than
        // widthSeparator.
        for ( float x = p.X; i * widthSeparator <= Math.Abs( factor ); i++ )
        {
          PointF test = PointOnLine( p, q, x );
          result.Add( test );

          widthX  += widthSeparator;
          x       = p.X + widthX;
        }
      }

      return result.ToArray();
    }


    /// <summary>
    /// Вычисляет центр отрезка
    /// </summary>    
    [MethodImpl( MethodImplOptions.NoInlining )]
    public static PointF CalculateLineCenterPoint( PointF a, PointF b )
    {
      // The half spans are added to the smaller coordinate, giving the same midpoint whatever
      // order a and b come in: (2, 8) and (6, 4) give (4, 6).
      float x       = Math.Abs( a.X - b.X ) / 2;
      float y       = Math.Abs( a.Y - b.Y ) / 2;
      float resultX = a.X < b.X ? a.X + x : b.X + x;
      float resultY = a.Y < b.Y ? a.Y + y : b.Y + y;

      return new PointF( resultX, resultY );
    }


    /// <summary>
    /// Вычисление ближайшей точки, находящейся на одной из двух крайних точек указанного прямоугольника
    /// </summary>    
    [MethodImpl( MethodImplOptions.NoInlining )]
    private static PointF PointOnXBorder( PointF a, PointF b, RectangleF area )
    {
      // The right edge is used when the line runs rightward from a, the left edge otherwise; an
      // equal X gives a zero divisor in k.
      float x     = a.X < b.X ? area.X + area.Width : area.X;
      float k     = ( a.Y - b.Y ) / ( a.X - b.X );
      float bb    = b.Y - b.X * k;
      float y     = k * x + bb;
      var result  = new PointF( x, y );

      return result;
    }


    /// <summary>
    /// Вычисление ближайшей точки, находящейся на одной из двух крайних точек указанного прямоугольника
    /// </summary>    
    [MethodImpl( MethodImplOptions.NoInlining )]
    private static PointF PointOnYBorder( PointF a, PointF b, RectangleF area )
    {
      // The bottom edge (larger Y) is used when the line runs downward from a; equal Y values give
      // a zero divisor in k.
      float y     = a.Y < b.Y ? area.Y + area.Height : area.Y;
      float k     = ( a.X - b.X ) / ( a.Y - b.Y );
      float bb    = b.X - b.Y * k;
      float x     = k * y + bb;
      var result  = new PointF( x, y );

      return result;
    }


    /// <summary>
    /// Возвращает точку, которая находится на указанной линии от двух заданных
    /// </summary>    
    [MethodImpl( MethodImplOptions.NoInlining )]
    private static PointF PointOnLine( PointF a, PointF b, float x )
    {
      // Callers must pass points with different X; equal X divides by zero.
      float k     = ( a.Y - b.Y ) / ( a.X - b.X );
      float bb    = b.Y - b.X * k;
      float y     = k * x + bb;
      var result  = new PointF( x, y );

      return result;
    }


    /// <summary>
    /// Создает диапазон числе указанного типа с заданным шагом
    /// </summary>    
    [MethodImpl( MethodImplOptions.NoInlining )]
    public static decimal[] CreateRange( decimal start, decimal end, decimal step )
    {
      if ( step == 0 )
      {
        throw new ArgumentException( "Шаг не может быть равным нулю.", "step" );
      }

      var result  = new List<decimal>();
      // Null marks the first pass, so start is always emitted even when start equals end; e.g. (5,
      // 5, 1) yields just [5].
      var tempSum = default( decimal? );

      // When start > end the loop runs while tempSum > end; when start equals end only the first
      // pass runs.
      while ( !tempSum.HasValue || ( start < end && tempSum < end ) || ( start >= end && tempSum > end ))
      {
        if ( !tempSum.HasValue )
        {
          tempSum = start;
        }
        else
        {
          // Direction comes from start versus end, not from the sign of step, so only the size of
          // step is used.
          tempSum = ( start < end ) ? tempSum + Math.Abs( step ) : tempSum - Math.Abs( step );
        }

        // The last step is clamped onto end, so end is always the final element: (0, 10, 3) yields
        // 0, 3, 6, 9, 10.
        if ( (start < end && tempSum > end) || (start > end && tempSum < end) )
        {
          tempSum = end;
        }

        result.Add(tempSum.Value);
      }

      return result.ToArray();
    }
  }
}
