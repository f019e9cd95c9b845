using System;

namespace MELTAZA.ELNOREN.Tools
{
	/// <summary>
	/// Unsigned counterpart of ExifSFraction. A zero denominator is read as 1.
	/// </summary>
	public class ExifUFraction
	{
		public uint Numerator;
		public uint Denominator;


		public ExifUFraction(uint numerator,uint denominator)
		{
			this.Numerator = numerator;
			this.Denominator = denominator;
		}//End ctor(2)
		
		public ExifUFraction(byte[] data) : this(data,0)
		{
		}//End ctor(1)
		
		/// <summary>The numerator, then the denominator, four bytes each from offset.</summary>
		public ExifUFraction(byte[] data,int offset)
		{
			this.Numerator = BitConverter.ToUInt32(data,offset);
			this.Denominator = BitConverter.ToUInt32(data,offset + 4);
		}//End ctor(2)

		public override string ToString()
		{
			string result = string.Empty;

			uint numerator = this.Numerator;
			uint denominator = (this.Denominator == 0) ? 1 : this.Denominator;

			// For example, 300/72 has GCD 12 and prints as 25/6. 0/n prints 0 without reducing,
			// because the GCD loop never ends on a 0 operand.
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

		private static void Reduce(ref uint numerator, ref uint denominator)
		{		
			if(numerator != 0)
			{
				uint gcd = GreatestCommonDivisor(numerator,denominator);
				numerator = numerator / gcd;
				denominator = denominator / gcd;
			}//End if
		}//End Reduce

		private static uint GreatestCommonDivisor(uint num1, uint num2)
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

	}
}//End namespace
