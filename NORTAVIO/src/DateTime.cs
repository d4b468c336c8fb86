using System;
using System.Linq;

namespace NORTAVIO
{
	/// <summary>
	/// This class represents a date/time.
	/// 
	/// The date/time is simplified by the date and the time independentely. Both is automatically combined to a date/time.
	/// </summary>
	public class DateTime
	{
		/// <summary>
		/// The native data structure nortavio_DateTime.
		/// </summary>
		internal Native_NORTAVIO_DateTime  internalDateTime;


		/// <summary>
		/// Constructor.
		/// All entries are initially invalid/unset.
		/// </summary>
		public DateTime()
		{
			internalDateTime = new Native_NORTAVIO_DateTime();
			this.clear();
		}

		/// <summary>
		/// Constructor for internal use only. This method is made to wrap nortavio_DateTime.
		/// </summary>
		/// <param name="nativeDateTime">A reference to a native d_DateTime structure.</param>
		internal DateTime(ref Native_NORTAVIO_DateTime nativeDateTime)
		{
			this.internalDateTime = nativeDateTime;
		}

		/// <summary>
		/// Constructor for a time with millisecond resolution. The date is set invalid.
		/// </summary>
		public DateTime(int hour, int minute, int second, int milliSecond)
		{
			this.internalDateTime = new Native_NORTAVIO_DateTime();
			this.internalDateTime.m_year = -1;
			this.internalDateTime.m_month = -1;
			this.internalDateTime.m_day = -1;
			this.internalDateTime.m_hour = hour;
			this.internalDateTime.m_minute = minute;
			this.internalDateTime.m_second = second;
			this.internalDateTime.m_milliSecond = milliSecond;
		}

		/// <summary>
		/// Constructor for a combined date/time with a resolution up to milliseconds.
		/// </summary>
		public DateTime(int year, int month, int day, int hour, int minute, int second, int milliSecond)
		{
			this.internalDateTime = new Native_NORTAVIO_DateTime();
			this.internalDateTime.m_year = year;
			this.internalDateTime.m_month = month;
			this.internalDateTime.m_day = day;
			this.internalDateTime.m_hour = hour;
			this.internalDateTime.m_minute = minute;
			this.internalDateTime.m_second = second;
			this.internalDateTime.m_milliSecond = milliSecond;
		}

		/// <summary>
		/// Gets the year field of the native data structure.
		/// </summary>
		public int year()
		{
			return this.internalDateTime.m_year;
		}

		/// <summary>
		/// Sets the year field of the native data structure.
		/// </summary>
		public void setYear(int year)
		{
			this.internalDateTime.m_year = year;
		}

		/// <summary>
		/// Gets the month field of the native data structure.
		/// </summary>
		public int month()
		{
			return this.internalDateTime.m_month;
		}

		/// <summary>
		/// Sets the month field of the native data structure.
		/// </summary>
		public void setMonth(int month)
		{
			this.internalDateTime.m_month = month;
		}

		/// <summary>
		/// Gets the day field of the native data structure.
		/// </summary>
		public int day()
		{
			return this.internalDateTime.m_day;
		}

		/// <summary>
		/// Sets the day field of the native data structure.
		/// </summary>
		public void setDay(int day)
		{
			this.internalDateTime.m_day = day;
		}

		/// <summary>
		/// Gets the hour field of the native data structure.
		/// </summary>
		public int hour()
		{
			return this.internalDateTime.m_hour;
		}

		/// <summary>
		/// Sets the hour field of the native data structure.
		/// </summary>
		public void setHour(int hour)
		{
			this.internalDateTime.m_hour = hour;
		}

		/// <summary>
		/// Gets the minute field of the native data structure.
		/// </summary>
		public int minute()
		{
			return this.internalDateTime.m_minute;
		}

		/// <summary>
		/// Sets the minute field of the native data structure.
		/// </summary>
		public void setMinute(int minute)
		{
			this.internalDateTime.m_minute = minute;
		}

		/// <summary>
		/// Gets the second field of the native data structure.
		/// </summary>
		public int second()
		{
			return this.internalDateTime.m_second;
		}

		/// <summary>
		/// Sets the second field of the native data structure.
		/// </summary>
		public void setSecond(int second)
		{
			this.internalDateTime.m_second = second;
		}

		/// <summary>
		/// Gets the milli second field of the native data structure.
		/// </summary>
		public int milliSecond()
		{
			return this.internalDateTime.m_milliSecond;
		}

		/// <summary>
		/// Sets the milli second field of the native data structure.
		/// </summary>
		public void setMilliSecond(int milliSecond)
		{
			this.internalDateTime.m_milliSecond = milliSecond;
		}

		/// <summary>
		/// Clears both, the date and time fields by setting them invalid.
		/// </summary>
		public void clear()
		{
			this.internalDateTime.m_year = -1;
			this.internalDateTime.m_month = -1;
			this.internalDateTime.m_day = -1;
			this.internalDateTime.m_hour = -1;
			this.internalDateTime.m_minute = -1;
			this.internalDateTime.m_second = -1;
			this.internalDateTime.m_milliSecond = -1;
		}

		/// <summary>
		/// Returns true if either the date or the time is valid.
		/// </summary>
		public bool isValid()
		{
			return this.isValidDate() || this.isValidTime();
		}

		/// <summary>
		/// Returns true if the time is valid.
		/// </summary>
		public bool isValidTime()
		{
			return this.internalDateTime.m_hour >= 0 && this.internalDateTime.m_minute >= 0 && this.internalDateTime.m_second >= 0 && this.internalDateTime.m_milliSecond >= 0;
		}

		/// <summary>
		/// Returns true if the date is valid.
		/// </summary>
		public bool isValidDate()
		{
			return this.internalDateTime.m_year >= 0 && this.internalDateTime.m_month >= 0 && this.internalDateTime.m_day >= 0;
		}

		/// <summary>
		/// Returns true if "other" equals this date/time.
		/// </summary>
		public override bool Equals(Object other)
		{
			DateTime otherDT = other as DateTime;
			if(otherDT == null)
			{
				return false;
			}
			return this.year() == otherDT.year() && this.month() == otherDT.month() && this.day() == otherDT.day() && this.hour() == otherDT.hour() && this.minute() == otherDT.minute() && this.second() == otherDT.second() && this.milliSecond() == otherDT.milliSecond();
		}

		/// <summary>
		/// Creates a hash code from all internal data.
		/// </summary>
		public override int GetHashCode()
		{
			int result = 1;
			result = 31 * result + this.day();
			result = 31 * result + this.hour();
			result = 31 * result + this.milliSecond();
			result = 31 * result + this.minute();
			result = 31 * result + this.month();
			result = 31 * result + this.second();
			result = 31 * result + this.year();

			return result;
		}

		/// <summary>
		/// Converts the internal data to human readable form.
		/// </summary>
		public override String ToString()
		{
			return this.toString();
		}

		/// <summary>
		/// Converts the internal data to human readable form.
		/// </summary>
		public String toString()
		{
			bool validDate = this.isValidDate();
			bool validTime = this.isValidTime();
			
			String result = "";
			if(validDate)
				result += String.Format("{0:0000}-{1:00}-{2:00}", this.year(), this.month(), this.day());
			if(validDate && validTime)
				result += "T";
			if(validTime)
				result += String.Format("{0:00}:{1:00}:{2:00}.{3:000}", this.hour(), this.minute(), this.second(), this.milliSecond());
			
			return result;
		}

		/// <summary>
		/// Returns the current local date/time.
		/// </summary>
		/// <returns>A NORTAVIO DateTime with the current local date and time.</returns>
		public static DateTime currentDateTime()
		{
			System.DateTime currentLocalTime = System.DateTime.Now;

			DateTime retVal = new DateTime();
			retVal.internalDateTime.m_year = currentLocalTime.Year;
			retVal.internalDateTime.m_month = currentLocalTime.Month;
			retVal.internalDateTime.m_day = currentLocalTime.Day;
			retVal.internalDateTime.m_hour = currentLocalTime.Hour;
			retVal.internalDateTime.m_minute = currentLocalTime.Minute;
			retVal.internalDateTime.m_second = currentLocalTime.Second;
			retVal.internalDateTime.m_milliSecond = currentLocalTime.Millisecond;
			
			return retVal;
		}
	}
}
