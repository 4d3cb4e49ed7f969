/*
 * Compares a source GroupData with a target GroupData and turns the result into flags, icon paths
 * and tooltip text. Assigning SourceGroup or TargetGroup also sets HasSource or HasTarget from
 * whether the value is null. Seven IsValid* properties compare the two groups field by field, and
 * only do so when both sides are present. IsDifferent combines those checks, and the ImageUrl*,
 * ImageToolTip and ToString members turn them into display values. Each instance gets a fresh
 * UniqueGuid when it is constructed.
 */
using System;

using FENSAREX.SharePoint.Core.SPEM.Resources;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
	[Serializable]
	public class GroupCompareData
	{
		#region Private Data Members
		private bool propHasSource;
		private bool propHasTarget;
		private GroupData propSourceGroup;
		private GroupData propTargetGroup;
		#endregion

		#region Public Properties
		/// <summary>
		/// A new Guid is generated in each constructor. The public setter lets a caller replace it
		/// afterwards.
		/// </summary>
		public Guid UniqueGuid { get; set; }

		/// <summary>
		/// Normally kept in step by the SourceGroup setter. The comparison properties read
		/// SourceGroup whenever both flags are true, so this flag should only be true while
		/// SourceGroup is non-null.
		/// </summary>
		public bool HasSource
		{
			get
			{
				return propHasSource;
			}
			set
			{
				propHasSource = value;
			}
		}

		public bool HasTarget
		{
			get
			{
				return propHasTarget;
			}
			set
			{
				propHasTarget = value;
			}
		}

		/// <summary>
		/// Picks one of three icons: both groups present and every field matching gives the ok
		/// icon, both present with any mismatch gives the properties icon, and a missing side gives
		/// the none icon.
		/// </summary>
		public string ImageUrl
		{
			get
			{
				if (HasSource && HasTarget)
				{
					if (IsDifferent)
					{
						return "/_layouts/spem/assets/images/comparematchproperties.png";
					}

					return "/_layouts/spem/assets/images/comparematchok.png";
				}
				else
				{
					return "/_layouts/spem/assets/images/comparematchnone.png";
				}
			}
		}

		/// <summary>
		/// Follows the same three branches as ImageUrl, so the tooltip text always agrees with the
		/// icon shown.
		/// </summary>
		public string ImageToolTip
		{
			get
			{
				if (HasSource && HasTarget)
				{
					if (IsDifferent)
					{
						return SecurityCompareData.PropertiesAreDifferentMessage;
					}

					return SecurityCompareData.NoDifferencesMessage;
				}

				return SecurityCompareData.NoMatchFoundMessage;
			}
		}

		/// <summary>
		/// Same three-way choice as ImageUrl, but for a single field. For example, with both groups
		/// present and descriptions "Team" and "team", IsValidDescription is true and the ok icon
		/// is returned.
		/// </summary>
		public string ImageUrlDescription
		{
			get
			{
				if (HasSource && HasTarget)
				{
					if (IsValidDescription)
					{
						return "/_layouts/spem/assets/images/comparematchok.png";
					}

					return "/_layouts/spem/assets/images/comparematchproperties.png";
				}

				return "/_layouts/spem/assets/images/comparematchnone.png";
			}
		}

		public string ImageUrlLoginName
		{
			get
			{
				if (HasSource && HasTarget)
				{
					if (IsValidLoginName)
					{
						return "/_layouts/spem/assets/images/comparematchok.png";
					}

					return "/_layouts/spem/assets/images/comparematchproperties.png";
				}

				return "/_layouts/spem/assets/images/comparematchnone.png";
			}
		}

		public string ImageUrlName
		{
			get
			{
				if (HasSource && HasTarget)
				{
					if (IsValidName)
					{
						return "/_layouts/spem/assets/images/comparematchok.png";
					}

					return "/_layouts/spem/assets/images/comparematchproperties.png";
				}

				return "/_layouts/spem/assets/images/comparematchnone.png";
			}
		}

		public string ImageUrlOwnerEmail
		{
			get
			{
				if (HasSource && HasTarget)
				{
					if (IsValidOwnerEmail)
					{
						return "/_layouts/spem/assets/images/comparematchok.png";
					}

					return "/_layouts/spem/assets/images/comparematchproperties.png";
				}

				return "/_layouts/spem/assets/images/comparematchnone.png";
			}
		}

		public string ImageUrlOwnerLoginName
		{
			get
			{
				if (HasSource && HasTarget)
				{
					if (IsValidOwnerLoginName)
					{
						return "/_layouts/spem/assets/images/comparematchok.png";
					}

					return "/_layouts/spem/assets/images/comparematchproperties.png";
				}

				return "/_layouts/spem/assets/images/comparematchnone.png";
			}
		}

		public string ImageUrlOwnerName
		{
			get
			{
				if (HasSource && HasTarget)
				{
					if (IsValidOwnerName)
					{
						return "/_layouts/spem/assets/images/comparematchok.png";
					}

					return "/_layouts/spem/assets/images/comparematchproperties.png";
				}

				return "/_layouts/spem/assets/images/comparematchnone.png";
			}
		}

		public string ImageUrlOwnerType
		{
			get
			{
				if (HasSource && HasTarget)
				{
					if (IsValidOwnerType)
					{
						return "/_layouts/spem/assets/images/comparematchok.png";
					}

					return "/_layouts/spem/assets/images/comparematchproperties.png";
				}

				return "/_layouts/spem/assets/images/comparematchnone.png";
			}
		}

		/// <summary>
		/// True unless all seven field checks pass. Each check returns false when a side is
		/// missing, so a one-sided comparison always counts as different.
		/// </summary>
		public bool IsDifferent
		{
			get
			{
				if (IsValidDescription && IsValidLoginName && IsValidName && IsValidOwnerEmail && IsValidOwnerLoginName && IsValidOwnerName && IsValidOwnerType)
				{
					return false;
				}

				return true;
			}
		}

		/// <summary>
		/// The comparison ignores case and uses the current culture. GroupData string getters
		/// return "" instead of null, so Equals is never called on a null string here.
		/// </summary>
		public bool IsValidDescription
		{
			get
			{
				if (HasSource && HasTarget)
				{
					if (SourceGroup.Description.Equals(TargetGroup.Description, StringComparison.CurrentCultureIgnoreCase))
					{
						return true;
					}

					return false;
				}

				return false;
			}
		}

		public bool IsValidLoginName
		{
			get
			{
				if (HasSource && HasTarget)
				{
					if (SourceGroup.LoginName.Equals(TargetGroup.LoginName, StringComparison.CurrentCultureIgnoreCase))
					{
						return true;
					}

					return false;
				}

				return false;
			}
		}

		public bool IsValidName
		{
			get
			{
				if (HasSource && HasTarget)
				{
					if (SourceGroup.Name.Equals(TargetGroup.Name, StringComparison.CurrentCultureIgnoreCase))
					{
						return true;
					}

					return false;
				}

				return false;
			}
		}

		public bool IsValidOwnerEmail
		{
			get
			{
				if (HasSource && HasTarget)
				{
					if (SourceGroup.OwnerEmail.Equals(TargetGroup.OwnerEmail, StringComparison.CurrentCultureIgnoreCase))
					{
						return true;
					}

					return false;
				}

				return false;
			}
		}

		public bool IsValidOwnerLoginName
		{
			get
			{
				if (HasSource && HasTarget)
				{
					if (SourceGroup.OwnerLoginName.Equals(TargetGroup.OwnerLoginName, StringComparison.CurrentCultureIgnoreCase))
					{
						return true;
					}

					return false;
				}

				return false;
			}
		}

		public bool IsValidOwnerName
		{
			get
			{
				if (HasSource && HasTarget)
				{
					if (SourceGroup.OwnerName.Equals(TargetGroup.OwnerName, StringComparison.CurrentCultureIgnoreCase))
					{
						return true;
					}

					return false;
				}

				return false;
			}
		}

		/// <summary>
		/// The owner type is an enum and must be exactly equal. There is no case folding here.
		/// </summary>
		public bool IsValidOwnerType
		{
			get
			{
				if (HasSource && HasTarget)
				{
					if (SourceGroup.OwnerType == TargetGroup.OwnerType)
					{
						return true;
					}

					return false;
				}

				return false;
			}
		}

		/// <summary>
		/// The setter derives HasSource from the value: null clears it and any group sets it.
		/// </summary>
		public GroupData SourceGroup
		{
			get
			{
				return propSourceGroup;
			}
			set
			{
				propSourceGroup = value;

				if (propSourceGroup != null)
				{
					HasSource = true;
				}
				else
				{
					HasSource = false;
				}
			}
		}

		public GroupData TargetGroup
		{
			get
			{
				return propTargetGroup;
			}
			set
			{
				propTargetGroup = value;

				if (propTargetGroup != null)
				{
					HasTarget = true;
				}
				else
				{
					HasTarget = false;
				}
			}
		}
		#endregion
				
		public GroupCompareData()
		{
			UniqueGuid = Guid.NewGuid();
		}

		/// <summary>
		/// Both groups go through their property setters, so the HasSource and HasTarget flags are
		/// derived here too. Passing null for one side produces a one-sided comparison.
		/// </summary>
		protected internal GroupCompareData(GroupData source, GroupData target)
		{
			UniqueGuid = Guid.NewGuid();
			SourceGroup = source;
			TargetGroup = target;
		}

		/// <summary>
		/// Example: with only a target named "Readers", the result is "Target Only: Readers". With
		/// neither side set, a fixed message is returned.
		/// </summary>
		public override string ToString()
		{
			if (HasSource && HasTarget)
			{
				return String.Format("Source: {0} -> Target: {1}", SourceGroup.Name, TargetGroup.Name);
			}
			else if (HasSource)
			{
				return String.Format("Source Only: {0}", SourceGroup.Name);
			}
			else if (HasTarget)
			{
				return String.Format("Target Only: {0}", TargetGroup.Name);
			}

			return "No Source Or Target Specified.";
		}
	}
}
