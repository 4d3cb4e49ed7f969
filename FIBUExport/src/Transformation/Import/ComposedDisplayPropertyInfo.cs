/*
 * Four property attributes describe how a property is shown. Each holds a property name and,
 * except FilterPropertyInfo, a property type, plus a resource key that Resource.GetString turns
 * into the display text. ExtendedPropertyInfo resolves its key once, at construction, and passes
 * the text to DisplayNameAttribute. The other three keep the key and resolve it on every
 * DisplayName read, so their text follows the current resources. Each implements IComparable by
 * comparing resolved display names, so an array of one attribute type sorts alphabetically by the
 * text shown.
 */
using System;
using System.Text;
using FIBUExport.Resources;

namespace FIBUExport.Transformation.Import

{
	[AttributeUsage(System.AttributeTargets.Property)]
	public class ExtendedPropertyInfo : System.ComponentModel.DisplayNameAttribute, IComparable
	{
		private string propertyName;
		private Type propertyType;

		public ExtendedPropertyInfo(string propertyName, Type propertyType, string displayName)
			: base(Resource.GetString(displayName))
		{
			this.propertyName = propertyName;
			this.propertyType = propertyType;
		}

		public string PropertyName
		{
			get { return propertyName; }
		}

		public Type PropertyType
		{
			get { return propertyType; }
		}

		#region IComparable Members

		/// <summary>
		/// The argument must be another ExtendedPropertyInfo, because the cast throws for any other
		/// type; a null argument throws when its DisplayName is read.
		/// </summary>
		public int CompareTo(object obj)
		{
			return this.DisplayName.CompareTo(((ExtendedPropertyInfo)obj).DisplayName);
		}

		#endregion
	}

	[AttributeUsage(System.AttributeTargets.Property)]
	public class DisplayPropertyInfo : System.Attribute, IComparable
	{
		/// <summary>
		/// No constructor sets this, so it stays false unless a caller assigns it.
		/// </summary>
		public bool ShowFilter { get; set; }

		/// <summary>
		/// Stays false when the four-argument constructor is used, because only the five-argument
		/// one assigns showBrief.
		/// </summary>
		public bool ShowBrief
		{
			get { return showBrief; }
		}

		private string displayName;
		private string propertyName;
		private Type propertyType;
		private string description;
		private bool showBrief;

		/// <summary>
		/// Used for properties which should be shown in summary
		/// </summary>
		public DisplayPropertyInfo(string propertyName, Type propertyType, string displayName, string description)
		{
			this.propertyName = propertyName;
			this.propertyType = propertyType;
			this.displayName = displayName;
			this.description = description;
		}
		/// <summary>
		/// Used for properties which should be shown in brief detail
		/// </summary>
		public DisplayPropertyInfo(string propertyName, Type propertyType, string displayName, string description, bool showBrief)
			: this(propertyName, propertyType, displayName, description)
		{
			this.showBrief = showBrief;
		}
		/// <summary>
		/// Resolved on each read, so displayName holds a resource key rather than display text.
		/// </summary>
		public string DisplayName
		{
			get { return Resource.GetString(displayName); }
		}

		public string PropertyName
		{
			get { return propertyName; }
		}

		public Type PropertyType
		{
			get { return propertyType; }
		}

		/// <summary>
		/// Like DisplayName, the stored value is a resource key that is resolved on each read.
		/// </summary>
		public string Description
		{
			get { return Resource.GetString(description); }
		}

		#region IComparable Members

		public int CompareTo(object obj)
		{
			return this.DisplayName.CompareTo(((DisplayPropertyInfo)obj).DisplayName);
		}

		#endregion
	}

	[AttributeUsage(System.AttributeTargets.Property)]
	public class FilterPropertyInfo : System.Attribute, IComparable
	{
		public string PropertyName { get; set; }

		private string displayName;

		public FilterPropertyInfo(string propertyName, string displayName)
		{
			this.PropertyName = propertyName;
			this.displayName = displayName;
		}

		public string DisplayName
		{
			get { return Resource.GetString(displayName); }
		}



		#region IComparable Members

		/// <summary>
		/// Sorts by resolved display name like the other attributes, and requires another
		/// FilterPropertyInfo as the argument.
		/// </summary>
		public int CompareTo(object obj)
		{
			return this.DisplayName.CompareTo(((FilterPropertyInfo)obj).DisplayName);
		}

		#endregion
	}

	[AttributeUsage(System.AttributeTargets.Property)]
	public class GroupPropertyInfo : System.Attribute, IComparable
	{
		public string PropertyName { get; private set; }

		public Type PropertyType { get; private set; }

		private string displayName;

		public GroupPropertyInfo(string propertyName, Type propertyType, string displayName)
		{
			this.PropertyName = propertyName;
			this.PropertyType = propertyType;
			this.displayName = displayName;
		}
        public GroupPropertyInfo(string propertyName, Type propertyType, string displayName,bool isNKTU)
        {
            this.PropertyName = propertyName;
            this.PropertyType = propertyType;
            this.displayName = displayName;
            this.IsNKTU = isNKTU;
        }

        public string DisplayName
        {
            get { return Resource.GetString(displayName); }
        }
        /// <summary>
        /// Stays false when the three-argument constructor is used.
        /// </summary>
        public bool IsNKTU
        {
            get; private set;
        }






        #region IComparable Members

        public int CompareTo(object obj)
        {
            return this.DisplayName.CompareTo(((GroupPropertyInfo)obj).DisplayName);
        }
        #endregion
	}

}
