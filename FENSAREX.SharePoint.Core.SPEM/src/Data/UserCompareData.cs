namespace FENSAREX.SharePoint.Core.SPEM.Data
{
	using System;
	using Microsoft.SharePoint;

	/// <summary>
	/// For UserCompareData
	/// </summary>
	[Serializable]
	public class UserCompareData
	{
		/// <summary>
		/// Gets or sets the <see cref="UserCompareData"/> unique GUID.
		/// </summary>
		/// <value>The unique GUID.</value>
		/// <remarks>Set to garanty that each compare data has a unique ID.</remarks>
		public Guid UniqueGuid { get; set; }

		/// <summary>
		/// Gets a value indicating whether this instance has a source user.
		/// </summary>
		/// <value><c>true</c> if this instance has source; otherwise, <c>false</c>.</value>
		public bool HasSource
		{
			get { return this.propHasSource; }
			set { this.propHasSource = value; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance has a target user.
		/// </summary>
		/// <value><c>true</c> if this instance has target; otherwise, <c>false</c>.</value>
		public bool HasTarget
		{
			get { return this.propHasTarget; }
			set { this.propHasTarget = value; }
		}

		/// <summary>
		/// Gets the Image Url to display in the ASPX page.
		/// </summary>
		/// <value>The image URL.</value>
		public string ImageUrl
		{
			get
			{
				// The permissions icon takes priority over the properties icon when both differ; a
				// one-sided pair always shows the none icon.
				if (this.HasSource && this.HasTarget)
				{
					if (this.IsPermissionsDifferent)
						return "/_layouts/spem/assets/images/comparematchpermissions.png";
					else if (this.IsPropertiesDifferent)
						return "/_layouts/spem/assets/images/comparematchproperties.png";
					else
						return "/_layouts/spem/assets/images/comparematchok.png";
				}
				else return "/_layouts/spem/assets/images/comparematchnone.png";
			}
		}
		/// <summary>
		/// Gets the image tool tip.
		/// </summary>
		/// <value>The image tool tip.</value>
		public string ImageToolTip
		{
			get
			{
				if (this.HasSource && this.HasTarget)
				{
					if (this.IsPermissionsDifferent)
						return Resources.SecurityCompareData.PermissionsAreDifferentMessage;
					else if (this.IsPropertiesDifferent)
						return Resources.SecurityCompareData.PropertiesAreDifferentMessage;
					else
						return Resources.SecurityCompareData.NoDifferencesMessage;
				}
				// Reached when the source, the target or both are missing.
				return Resources.SecurityCompareData.NoMatchFoundMessage;
			}
		}

		/// <summary>
		/// Gets the image URL for E-Mail.
		/// </summary>
		/// <value>The image URL email.</value>
		public string ImageUrlEmail
		{
			get
			{
				if (this.HasSource && this.HasTarget)
					if (this.IsValidEmail)
						return "/_layouts/spem/assets/images/comparematchok.png";
					else
						return "/_layouts/spem/assets/images/comparematchproperties.png";
				else
					return "/_layouts/spem/assets/images/comparematchnone.png";
			}
		}
		/// <summary>
		/// Gets the image URL is domain group.
		/// </summary>
		/// <value>The image URL is domain group.</value>
		public string ImageUrlIsDomainGroup
		{
			get
			{
				if (this.HasSource && this.HasTarget)
					if (this.IsValidIsDomainGroup)
						return "/_layouts/spem/assets/images/comparematchok.png";
					else
						return "/_layouts/spem/assets/images/comparematchproperties.png";
				else
					return "/_layouts/spem/assets/images/comparematchnone.png";
			}
		}
		/// <summary>
		/// Gets the image URL is site admin.
		/// </summary>
		/// <value>The image URL is site admin.</value>
		public string ImageUrlIsSiteAdmin
		{
			get
			{
				// Only the site-admin field shows the permissions icon, which matches
				// IsPermissionsDifferent.
				if (this.HasSource && this.HasTarget)
					if (this.IsValidIsSiteAdmin)
						return "/_layouts/spem/assets/images/comparematchok.png";
					else
						return "/_layouts/spem/assets/images/comparematchpermissions.png";
				else
					return "/_layouts/spem/assets/images/comparematchnone.png";
			}
		}
		/// <summary>
		/// Gets the image URL is site auditor.
		/// </summary>
		/// <value>The image URL is site auditor.</value>
		public string ImageUrlIsSiteAuditor
		{
			get
			{
				if (this.HasSource && this.HasTarget)
					if (this.IsValidIsSiteAuditor)
						return "/_layouts/spem/assets/images/comparematchok.png";
					else
						return "/_layouts/spem/assets/images/comparematchproperties.png";
				else
					return "/_layouts/spem/assets/images/comparematchnone.png";
			}
		}
		/// <summary>
		/// Gets the image URL login name.
		/// </summary>
		/// <value>The image URL login name.</value>
		public string ImageUrlLoginName
		{
			get
			{
				if (this.HasSource && this.HasTarget)
					if (this.IsValidLoginName)
						return "/_layouts/spem/assets/images/comparematchok.png";
					else
						return "/_layouts/spem/assets/images/comparematchproperties.png";
				else
					return "/_layouts/spem/assets/images/comparematchnone.png";
			}
		}
		/// <summary>
		/// Gets the image URL name.
		/// </summary>
		/// <value>The image URL name.</value>
		public string ImageUrlName
		{
			get
			{
				if (this.HasSource && this.HasTarget)
					if (this.IsValidName)
						return "/_layouts/spem/assets/images/comparematchok.png";
					else
						return "/_layouts/spem/assets/images/comparematchproperties.png";
				else
					return "/_layouts/spem/assets/images/comparematchnone.png";
			}
		}
		/// <summary>
		/// Gets the image URL notes.
		/// </summary>
		/// <value>The image URL notes.</value>
		public string ImageUrlNotes
		{
			get
			{
				if (this.HasSource && this.HasTarget)
					if (this.IsValidNotes)
						return "/_layouts/spem/assets/images/comparematchok.png";
					else
						return "/_layouts/spem/assets/images/comparematchproperties.png";
				else
					return "/_layouts/spem/assets/images/comparematchnone.png";
			}
		}
		/// <summary>
		/// Gets the image URL sid.
		/// </summary>
		/// <value>The image URL sid.</value>
		public string ImageUrlSid
		{
			get
			{
				if (this.HasSource && this.HasTarget)
					if (this.IsValidSid)
						return "/_layouts/spem/assets/images/comparematchok.png";
					else
						return "/_layouts/spem/assets/images/comparematchproperties.png";
				else
					return "/_layouts/spem/assets/images/comparematchnone.png";
			}
		}
		/// <summary>
		/// Gets a value indicating whether this instance is different.
		/// </summary>
		/// <value><c>true</c> if this instance is different; otherwise, <c>false</c>.</value>
		public bool IsDifferent
		{
			get
			{
				// Notes and IsSiteAdmin count here but not in IsPropertiesDifferent, so this can
				// be true while both narrower checks are false.
				return (!(
				this.IsValidEmail &&
				this.IsValidIsDomainGroup &&
				this.IsValidIsSiteAdmin &&
				this.IsValidIsSiteAuditor &&
				this.IsValidLoginName &&
				this.IsValidName &&
				this.IsValidNotes &&
				this.IsValidSid
				));
			}
		}
		/// <summary>
		/// Gets a value indicating whether this instance has different properties.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is different; otherwise, <c>false</c>.
		/// </value>
		public bool IsPropertiesDifferent
		{
			get
			{
				// Notes is left out of this check, so a notes-only difference keeps the ok icon in
				// ImageUrl.
				return (!(
				this.IsValidEmail &&
				this.IsValidIsDomainGroup &&
				this.IsValidIsSiteAuditor &&
				this.IsValidLoginName &&
				this.IsValidName &&
				this.IsValidSid
				));
			}
		}
		/// <summary>
		/// Gets a value indicating whether this instance has different permissions.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if the permissions are different; otherwise, <c>false</c>.
		/// </value>
		public bool IsPermissionsDifferent
		{
			get
			{
				return (!(this.IsValidIsSiteAdmin
				));
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is valid E-Mail.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is valid E-Mail; otherwise, <c>false</c>.
		/// </value>
		public bool IsValidEmail
		{
			get
			{
				// Each IsValid check is false unless both users are present, so a one-sided pair
				// always counts as different.
				if (this.HasSource && this.HasTarget)
				{
					// String fields compare case-insensitively under the current culture; UserData
					// turns null into an empty string, so Equals does not fail on null.
					if (this.SourceUser.Email.Equals(this.TargetUser.Email, StringComparison.CurrentCultureIgnoreCase))
						return true;
					else
						return false;
				}
				return false;
			}
		}
		/// <summary>
		/// Gets a value indicating whether this instance is valid is domain group.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is valid is domain group; otherwise, <c>false</c>.
		/// </value>
		public bool IsValidIsDomainGroup
		{
			get
			{
				if (this.HasSource && this.HasTarget)
				{
					if (this.SourceUser.IsDomainGroup == this.TargetUser.IsDomainGroup)
						return true;
					else
						return false;
				}
				return false;
			}
		}
		/// <summary>
		/// Gets a value indicating whether this instance is valid is site admin.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is valid is site admin; otherwise, <c>false</c>.
		/// </value>
		public bool IsValidIsSiteAdmin
		{
			get
			{
				if (this.HasSource && this.HasTarget)
				{
					if (this.SourceUser.IsSiteAdmin == this.TargetUser.IsSiteAdmin)
						return true;
					else
						return false;
				}
				return false;
			}
		}
		/// <summary>
		/// Gets a value indicating whether this instance is valid is site auditor.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is valid is site auditor; otherwise, <c>false</c>.
		/// </value>
		public bool IsValidIsSiteAuditor
		{
			get
			{
				if (this.HasSource && this.HasTarget)
				{
					if (this.SourceUser.IsSiteAuditor == this.TargetUser.IsSiteAuditor)
						return true;
					else
						return false;
				}
				return false;
			}
		}
		/// <summary>
		/// Gets a value indicating whether this instance is valid login name.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is valid login name; otherwise, <c>false</c>.
		/// </value>
		public bool IsValidLoginName
		{
			get
			{
				if (this.HasSource && this.HasTarget)
				{
					if (this.SourceUser.LoginName.Equals(this.TargetUser.LoginName, StringComparison.CurrentCultureIgnoreCase))
						return true;
					else
						return false;
				}
				return false;
			}
		}
		/// <summary>
		/// Gets a value indicating whether this instance is valid name.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is valid name; otherwise, <c>false</c>.
		/// </value>
		public bool IsValidName
		{
			get
			{
				if (this.HasSource && this.HasTarget)
				{
					if (this.SourceUser.Name.Equals(this.TargetUser.Name, StringComparison.CurrentCultureIgnoreCase))
						return true;
					else
						return false;
				}
				return false;
			}
		}
		/// <summary>
		/// Gets a value indicating whether this instance is valid notes.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is valid notes; otherwise, <c>false</c>.
		/// </value>
		public bool IsValidNotes
		{
			get
			{
				if (this.HasSource && this.HasTarget)
				{
					if (this.SourceUser.Notes.Equals(this.TargetUser.Notes, StringComparison.CurrentCultureIgnoreCase))
						return true;
					else
						return false;
				}
				return false;
			}
		}
		/// <summary>
		/// Gets a value indicating whether this instance is valid sid.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is valid sid; otherwise, <c>false</c>.
		/// </value>
		public bool IsValidSid
		{
			get
			{
				if (this.HasSource && this.HasTarget)
				{
					// SIDs also compare ignoring case, so two SIDs that differ only by case count
					// as equal.
					if (this.SourceUser.Sid.Equals(this.TargetUser.Sid, StringComparison.CurrentCultureIgnoreCase))
						return true;
					else
						return false;
				}
				return false;
			}
		}

		/// <summary>
		/// Gets the source user.
		/// </summary>
		/// <value>The source user.</value>
		public UserData SourceUser
		{
			get { return this.propSourceUser; }
			set
			{
				// HasSource follows whether a user is set; setting HasSource directly can get out
				// of step with SourceUser and make the IsValid checks dereference null.
				this.propSourceUser = value;
				if (this.propSourceUser != null)
					this.HasSource = true;
				else
					this.HasSource = false;
			}
		}
		/// <summary>
		/// Gets the target user.
		/// </summary>
		/// <value>The target user.</value>
		public UserData TargetUser
		{
			get { return this.propTargetUser; }
			set
			{
				this.propTargetUser = value;
				if (this.propTargetUser != null)
					this.HasTarget = true;
				else
					this.HasTarget = false;
			}
		}

		private bool propHasSource;
		private bool propHasTarget;
		private UserData propSourceUser;
		private UserData propTargetUser;
		/// <summary>
		/// Initializes a new instance of the <see cref="UserCompareData"/> class.
		/// </summary>
		/// <remarks>Each instance get's a different Guid.</remarks>
		public UserCompareData()
		{
			// Each instance gets a new Guid, including instances recreated from the same users.
			this.UniqueGuid = Guid.NewGuid();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UserCompareData"/> class.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <param name="target">The target.</param>
		/// <remarks>Each instance get's a different Guid.</remarks>
		protected internal UserCompareData(UserData source, UserData target)
		{
			// Both setters run so that HasSource and HasTarget match the arguments, including
			// null.
			this.UniqueGuid = Guid.NewGuid();

			this.SourceUser = source;
			this.TargetUser = target;
		}

		/// <summary>
		/// Returns a <see cref="System.String" /> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String" /> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			if (this.HasSource && this.HasTarget)
				return string.Format("Source: {0} -> Target: {1}", this.SourceUser.Name, this.TargetUser.Name);
			else if (this.HasSource)
				return string.Format("Source Only: {0}", this.SourceUser.Name);
			else if (this.HasTarget)
				return string.Format("Target Only: {0}", this.TargetUser.Name);
			return "No Source Or Target Specified.";
		}
	}
}
