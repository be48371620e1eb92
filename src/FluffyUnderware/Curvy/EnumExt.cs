using System;
using System.Reflection;
using UnityEngine;
using FluffyUnderware.Curvy.Utils;

namespace FluffyUnderware.Curvy
{
	/// <summary>
	/// Flag helpers that round-trip enum values through UInt64.
	/// </summary>
	public static class EnumExt
	{
		/// <summary>
		/// Add this method to Enum, make it like Unity4.3 API HasFlag()
		/// </summary>
		public static bool HasFlag(this Enum variable, params Enum[] flags)
		{
			// An empty flag list throws. Every flag must be a defined member of the variable's
			// enum type, or it throws.
			if (flags.Length == 0)
				throw new ArgumentNullException("flags");
			Type type = variable.GetType();
			foreach (Enum flag in flags)
			{
				if (!Enum.IsDefined(type, flag))
					throw new ArgumentException(string.Format("Enumeration type mismatch.  The flag is of type '{0}', was expecting '{1}'.", flag.GetType(), type));
				
				// A zero-valued flag always matches, since x & 0 equals 0.
				UInt64 num = Convert.ToUInt64(flag);
				if ((Convert.ToUInt64(variable) & num) == num)
					return true;
			}
			return false;
		}
		
		public static T Set<T>(this Enum value, T append)
		{
			return Set(value, append, true);
		}
		/// <summary>
		/// Sets/unsets a flag in an enum
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="value">original enum value</param>
		/// <param name="append">enum flag to set/unset</param>
		/// <param name="OnOff">set or unset</param>
		/// <returns>new enum value</returns>
		public static T Set<T>(this Enum value, T append, bool OnOff)
		{
			if (append == null)
				throw new ArgumentNullException("append");
			Type type = value.GetType();
			// Builds the numeric string of the combined bits. Example: 1 | 4 gives "5". Enum.Parse
			// accepts numeric strings even when they are not named members.
			if (OnOff)
				return (T)Enum.Parse(type, (Convert.ToUInt64(value) | Convert.ToUInt64(append)).ToString());
			else
				return (T)Enum.Parse(type, (Convert.ToUInt64(value) & ~Convert.ToUInt64(append)).ToString());
		}
		
		/// <summary>
		/// Select all flags in an enum
		/// </summary>
		/// <param name="value">original enum value</param>
		/// <returns>new enum value</returns>
		public static T SetAll<T>(this Enum value)
		{
			Type type = value.GetType();
			object newV = value;
			string[] names = Enum.GetNames(type);
			// ORs in every named member, giving the union of all defined bits.
			foreach (string s in names)
				newV = Set<object>((Enum)newV, Enum.Parse(type, s));
			return (T)newV;
		}
	}
	


}
