using System;
using System.Security.Principal;

namespace SytaNor.Framework.EntitiesAndCollections.Entities
{
	/// <summary>
	/// Summary description for Nobody.
	/// </summary>
	[Serializable]
	public class Nobody : User
	{
		public Nobody()
		{
			// An empty UserCode marks the placeholder user.
			this.UserCode=string.Empty;
		}

		#region User Members

		public override UserType Type
		{
			get { return UserType.Nobody; }
		}

		/// <summary>
		/// Return the identity of the user
		/// </summary>
        [System.Xml.Serialization.XmlIgnore]
		public override IIdentity Identity
		{
			get { return new GenericIdentity("nobody");	}
		}
		/// <summary>
		///  Return true if the user nobody is in the role specified
		/// </summary>
		/// <param name="role"></param>
		/// <returns></returns>
		public override bool IsInRole(string role)
		{
			// The placeholder user never has any role.
			return false;
		}

		#endregion
	}
}
