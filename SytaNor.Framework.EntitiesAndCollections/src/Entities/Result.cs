/*
 * Result turns a provider's spedition reply string into an outcome, a short description and the
 * original text. Its error collection starts empty.
 */
using System;
using SytaNor.Framework.EntitiesAndCollections.Collections;

namespace SytaNor.Framework.EntitiesAndCollections.Entities {
	public class Result {
		private SpeditionResultType _jobDone = SpeditionResultType.None;
		public SpeditionResultType JobDone {
			get { return _jobDone; }
			set { _jobDone = value; }
		}
		private ErrorCollection _errorCollection = new ErrorCollection();
		public ErrorCollection ErrorCollection {
			get { return _errorCollection; }
			set { _errorCollection = value; }
		}
		private string _description = string.Empty;
		public string Description {
			get { return _description; }
			set { _description = value; }
		}
		private string _originalString = string.Empty;
		
		public Result() {		
		}
		/// <summary>
		/// Example: "OK - Fax queued" splits on '-' into "OK " and " Fax queued". The first part
		/// contains OK, so JobDone is Sended, and Substring(1) drops the leading space to give "Fax
		/// queued". Null or empty input gives Warning. The description stops at a second dash.
		/// </summary>
		public Result(string speditionResult) {
			if (!string.IsNullOrEmpty(speditionResult)) {
				_originalString = speditionResult;
				string[] temp = speditionResult.Split('-');
				if (temp[0].IndexOf("OK") < 0) {
					_jobDone = SpeditionResultType.Error;
				} else {
					_jobDone = SpeditionResultType.Sended;
				}
				if (temp.Length > 1 && temp[1].Length > 0) {
					_description = temp[1].Substring(1).TrimStart(new char[0]);
				} else {
					_description = "No description";
				}
			} else {
				_jobDone = SpeditionResultType.Warning;
				_description = "Not yet Sended";
			}
		}

		/// <summary>
		/// Returns the raw reply. It is empty when the parameterless constructor was used or the
		/// reply was empty.
		/// </summary>
		public override string ToString() {
			return _originalString;
		}

		/// <summary>
		/// Alias members share the values of the four base members, so OK equals Sended and KO
		/// equals Error. ToString of such a value may print either name.
		/// </summary>
		public enum SpeditionResultType {
			Sended, 
			Error, 
			Warning,
			None,
			// Every caller's success name is Sended, every failure name Error: a "KO" reply
			// must fail each of their tests.
			Done = Sended,
			OK = Sended,
			Successfully = Sended,
			JobCompletedSuccessful = Sended,
			KO = Error,
			Ko = Error,
			Fatal = Error,
			NotDone = Error,
			ErrorMessage = Error,
			InvalidCode = Error
		}
	}
}
