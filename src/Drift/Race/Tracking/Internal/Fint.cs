/*
 * Fixed-point number stored as a long scaled by 2^FIXED_FLOAT_Q_PRECISION, so arithmetic on equal
 * inputs gives equal results on any machine. Ints convert by shifting and doubles by rounding to
 * the nearest raw unit. Multiply and divide rescale by that shift, and comparisons with an int or
 * double convert that value first. Helpers cover Abs, Min, Max, Clamp, Floor, a fixed-iteration
 * Newton square root, InverseLerp and conversion back to double or float.
 */
using System;
using System.Globalization;
using EVTELIX.Client.Thrift.Model;
using EVTELIX.Network.Thrift.Model;

namespace Drift.Race.Tracking.Internal
{
    public struct Fint
    {
        /// <summary>
        /// The default struct has a raw value of 0.
        /// </summary>
        public static readonly Fint Zero = new Fint ();
        public static readonly Fint One = new Fint(1);
        public static readonly Fint Two = new Fint(2);
        /// <summary>
        /// Raw value of 1.0, that is 2^Q with Q being FIXED_FLOAT_Q_PRECISION.
        /// </summary>
        private static readonly long precisionMultiplier = 1L << network_driftConstants.FIXED_FLOAT_Q_PRECISION;

        private readonly long rawValue;
        public Fint(int value): this(ToRaw(value))
        {
        }

        public Fint(double value): this(ToRaw(value))
        {
        }

        /// <summary>
        /// Takes an already scaled raw value. A long argument picks this overload, so new Fint(5L)
        /// is not 5.0, while new Fint(5) is.
        /// </summary>
        public Fint(long rawValue)
        {
            this.rawValue = rawValue;
        }

        public static Fint operator +(Fint fint1, Fint fint2)
        {
            return new Fint(fint1.rawValue + fint2.rawValue);
        }

        public static Fint operator -(Fint fint1, Fint fint2)
        {
            return new Fint (fint1.rawValue - fint2.rawValue);
        }

        public static Fint operator *(Fint fint1, Fint fint2)
        {
            // The raw product carries the scale twice, so shifting by Q restores it; the
            // arithmetic shift rounds down. The raw product must fit in a long, and in an
            // unchecked context a larger product wraps.
            return new Fint((fint1.rawValue * fint2.rawValue) >> network_driftConstants.FIXED_FLOAT_Q_PRECISION);
        }

        public static Fint operator *(Fint fint, int value)
        {
            return fint*new Fint(value);
        }

        public static Fint operator /(Fint fint1, Fint fint2)
        {
            // The numerator is shifted up by Q first so the quotient keeps the scale. Long
            // division truncates toward zero, and a zero raw divisor throws DivideByZeroException.
            return new Fint((fint1.rawValue << network_driftConstants.FIXED_FLOAT_Q_PRECISION) / fint2.rawValue);
        }

        public static Fint operator /(Fint fint, int value)
        {
            return fint/new Fint(value);
        }

        public static Fint operator %(Fint fint1, Fint fint2)
        {
            // Uses Floor, so the result takes the divisor's sign: -1 % 3 gives -1 - (-1 * 3) = 2.
            return fint1 - Floor(fint1/fint2)*fint2;
        }

        public static bool operator ==(Fint fint1, Fint fint2)
        {
            return fint1.rawValue == fint2.rawValue;
        }

        public static bool operator !=(Fint fint1, Fint fint2)
        {
            return !(fint1 == fint2);
        }

        public static bool operator >(Fint fint1, Fint fint2)
        {
            return fint1.rawValue > fint2.rawValue;
        }

        public static bool operator >(Fint fint, int value)
        {
            return fint > new Fint(value);
        }

        public static bool operator >(Fint fint, double value)
        {
            return fint > new Fint(value);
        }

        public static bool operator <(Fint fint1, Fint fint2)
        {
            return fint1.rawValue < fint2.rawValue;
        }

        public static bool operator <(Fint fint, int value)
        {
            return fint < new Fint(value);
        }

        public static bool operator <(Fint fint, double value)
        {
            return fint < new Fint(value);
        }

        public static bool operator >=(Fint fint1, Fint fint2)
        {
            return fint1.rawValue >= fint2.rawValue;
        }

        public static bool operator >=(Fint fint, int value)
        {
            return fint >= new Fint(value);
        }

        public static bool operator >=(Fint fint, double value)
        {
            return fint >= new Fint(value);
        }

        public static bool operator <=(Fint fint1, Fint fint2)
        {
            return fint1.rawValue <= fint2.rawValue;
        }

        public static bool operator <=(Fint fint, int value)
        {
            return fint <= new Fint(value);
        }

        public static bool operator <=(Fint fint, double value)
        {
            return fint <= new Fint(value);
        }

        public static Fint Abs(Fint fint)
        {
            if (fint.rawValue >= 0)
            {
                return fint;
            }
            // long.MinValue has no positive counterpart in a long, so it cannot be negated.
            if (fint.rawValue == long.MinValue)
            {
                throw new OverflowException();
            }
            return new Fint(-fint.rawValue);
        }

        public static Fint Min(Fint fint1, Fint fint2)
        {
            return fint1 <= fint2 ? fint1 : fint2;
        }

        public static Fint Max(Fint fint1, Fint fint2)
        {
            return fint1 >= fint2 ? fint1 : fint2;
        }

        public static Fint Clamp(Fint fint, Fint min, Fint max)
        {
            // If min is greater than max, the result is max.
            return Min(max, Max(min, fint));
        }

        public static Fint Floor(Fint fint)
        {
            // The arithmetic shift rounds toward negative infinity: Floor(-1.5) gives -2. The cast
            // to int also limits the result to the int range.
            return new Fint((int)(fint.rawValue >> network_driftConstants.FIXED_FLOAT_Q_PRECISION));
        }

        /// <summary>
        /// Newton iteration from the estimate x + 0.5, with a fixed number of steps chosen by the
        /// size of the raw value, larger values getting more. For example, sqrt(4): 4.5, then
        /// 2.694, then 2.089, then 2.002, then about 2.000. A negative input throws.
        /// </summary>
        public static Fint Sqrt(Fint fint)
        {
            if (fint.rawValue < 0)
            {
                throw new ArithmeticException();
            }
            if (fint.rawValue == 0)
            {
                return Zero;
            }

            const long largeNum = 409600;
            const long veryLargeNum = 4096000;
            
            // A long argument makes new Fint(precisionMultiplier) the raw value of 1.0, so this
            // adds 0.5.
            var estimate = fint + new Fint(precisionMultiplier)/Two;

            var i = fint.rawValue > veryLargeNum ? 16 : fint.rawValue > largeNum ? 12 : 8;
            while (i > 0)
            {
                estimate = (estimate + fint/estimate)/Two;
                --i;
            }

            return estimate;
        }

        /// <summary>
        /// Returns where the value lies between start and end, clamped to 0..1; for example, start
        /// 2, end 6 and value 3 give 0.25. Equal bounds give 0.
        /// </summary>
        public static double InverseLerp(Fint start, Fint end, Fint fint)
        {
            if (fint < start || start == end)
            {
                return 0;    
            }
            else if (fint > end)
            {
                return 1; 
            }
            
            var t =((fint - start)/(end-start)).ToDouble();
            if (t <= 0)
            {
                return 0;
            }
            return t < 1 ? t : 1;
        }

        private static long ToRaw(int value)
        {
            return ((long) value) << network_driftConstants.FIXED_FLOAT_Q_PRECISION;
        }

        private static long ToRaw(double value)
        {
            // Rounds to the nearest raw unit, with midpoints going to the even value, so a value
            // like 0.1 is stored approximately.
            return (long) Math.Round(value*precisionMultiplier);
        }

        public static Fint FromFixedFloat(int value)
        {
            // The int division drops the fraction before conversion: a value of 2.5 times
            // FIXED_FLOAT_PRECISION becomes 2.
            return new Fint(value/network_commonConstants.FIXED_FLOAT_PRECISION);
        }

        public long Raw
        {
            get { return rawValue; }
        }

        public double ToDouble()
        {
            // Exact while the raw value fits in a double's 53-bit mantissa.
            return (rawValue*1.0)/precisionMultiplier;
        }

        public float ToFloat()
        {
            return MathfUtils.ToFloat(ToDouble());
        }

        public override int GetHashCode()
        {
            return rawValue.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Matches == by comparing raw values, and GetHashCode hashes the same raw value, so
            // equal values hash alike.
            return obj is Fint && rawValue.Equals(((Fint) obj).rawValue);
        }

        public override string ToString()
        {
            // Invariant culture keeps a dot as the decimal separator in every locale.
            return ToDouble().ToString(CultureInfo.InvariantCulture);
        }
    }
}
