/*
 * Validation is the result type of the IsValid methods: a pass flag, the errors collected and free
 * text. The parameterless constructor leaves Validated false, so the callers here construct it
 * with true and clear the flag on each failure.
 */
using SytaNor.Framework.EntitiesAndCollections.Collections;

namespace SytaNor.Framework.EntitiesAndCollections.Entities {
	public class Validation {
		private bool _validated;
		private ErrorCollection _errorCollection = new ErrorCollection();
		private string _information = string.Empty;
		
		public bool Validated {
			get { return _validated; }
			set { _validated = value; }
		}
		public ErrorCollection ErrorCollection {
			get { return _errorCollection; }
			set { _errorCollection = value; }
		}
		public string Information {
			get { return _information; }
			set { _information = value; }
		}
		
		//Constructors
		public Validation() {
		}
		public Validation(bool validated) {
			this._validated = validated;
		}
	}
}
