using System;

namespace MELTAZA.ELNOREN.Tools
{
	/// <summary>
	/// Signed rational. ToString prints it reduced, with the sign on the numerator and a zero
	/// denominator read as 1, so 5/0 prints 5.
	/// </summary>
	public class ExifSFraction
	{
		public int Numerator;
		public int Denominator;
		public ExifSFraction(int numerator,int denominator)
		{
			this.Numerator = numerator;
			this.Denominator = denominator;
		}//End ctor(2)
		
		public ExifSFraction(byte[] data) : this(data,0)
		{
		}//End ctor(1)
		
		/// <summary>The numerator, then the denominator, four bytes each from offset.</summary>
		public ExifSFraction(byte[] data,int offset)
		{
			this.Numerator = BitConverter.ToInt32(data,offset);
			this.Denominator = BitConverter.ToInt32(data,offset + 4);
		}//End ctor(2)

		public override string ToString()
		{
			string result = string.Empty;

			int numerator = this.Numerator;
			int denominator = (this.Denominator == 0) ? 1 : this.Denominator;

			// The subtraction GCD needs a positive denominator: 6/-4 becomes -6/4, then reduces to
			// -3/2.
			if(denominator < 0)
			{
				numerator *= -1;
				denominator *= -1;
			}//End if

			Reduce(ref numerator,ref denominator);	
	
			if(numerator == 0)
			{
				result = Convert.ToString(0);
			}
			else
				if(denominator == 1)
				{
					result = numerator.ToString(); 
				}//End if
				else
				{
					result = numerator.ToString() + "/" + denominator.ToString(); 
				}//End else

			return result;
		}//End ToString

		private static void Reduce(ref int numerator, ref int denominator)
		{		
			// A zero numerator is skipped, since with a 0 operand the GCD loop would never end.
			if(numerator != 0)
			{
				int gcd = GreatestCommonDivisor(numerator < 0 ? -numerator : numerator,denominator);
				numerator = numerator / gcd;
				denominator = denominator / gcd;
			}//End if
		}//End Reduce

		private static int GreatestCommonDivisor(int num1, int num2)
		{			
			while(num1 != num2)
			{
				if(num1 > num2)
					num1 -= num2;
				else
					num2 -= num1;
			}//End while

			return num1;
		}//End GreatestCommonDivisor
	}//End ExifSFraction
}//End namespace
