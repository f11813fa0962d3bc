/*
 * Describes one named field attached to a user: its value, description, default value and the UI
 * control used to edit it. All string fields start as empty strings, so a new item has no null
 * strings, but it fails IsValid until field name, value and user code are set. ToSearchString
 * flattens the searchable fields into one separated string.
 */
using System;
using System.Text;

namespace SytaNor.Framework.EntitiesAndCollections.Entities
{
    /// <summary>
    /// Summary description for DynamicItem.
    /// </summary>
    [Serializable]
    public class DynamicItem
    {
        #region Constants
        /// <summary>
        /// It is written after every field in ToSearchString, including the last one, so the result
        /// always ends with this separator.
        /// </summary>
        private const string SEARCH_SEPARATOR_CHAR = "§";
        #endregion
        #region Public Properties

        public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; }
        }
        public string UserCode
        {
            get { return _userCode; }
            set { _userCode = value; }
        }
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        public string Default
        {
            get { return _default; }
            set { _default = value; }
        }
        public DynamicItem_UI_Type UItype
        {
            get { return _tupoUI; }
            set { _tupoUI = value; }
        }
        public bool Required
        {
            get { return _required; }
            set { _required = value; }
        }
        public string UIControlName
        {
            get { return _uiControlName; }
            set { _uiControlName = value; }
        }
        #endregion
        #region Local Properties
        private string _fieldName = string.Empty;
        private string _userCode = string.Empty;
        private string _description = string.Empty;
        private string _default = string.Empty;
        /// <summary>
        /// Items default to TextBox as their editing control.
        /// </summary>
        private DynamicItem_UI_Type _tupoUI = DynamicItem_UI_Type.TextBox;
        private string _value = string.Empty;
        private bool _required = false;
        private string _uiControlName = string.Empty;
        # endregion

        #region Methods
        public DynamicItem()
        {
        }
        #endregion
        #region IEntity Members
        /// <summary>
        /// This method verify the dynamic recipient
        /// </summary>
        /// <returns></returns>
        public Validation IsValid()
        {
            Validation validation = new Validation(true);

            // Only field name, value and user code are checked; the Required flag, description and
            // default are not. No error entry is added, so a failed result carries only Validated
            // set to false.
            validation.Validated = !string.IsNullOrEmpty(this._fieldName) && !string.IsNullOrEmpty(this._value) && !string.IsNullOrEmpty(this._userCode);

            return validation;
        }

        /// <summary>
        /// Return the search string
        /// </summary>
        /// <returns></returns>
        public string ToSearchString()
        {
            System.Text.StringBuilder DynamicItemSearchString = new StringBuilder();
            // Four fields are joined in a fixed order. For field name 'City', user code 'U1', an
            // empty description and value 'Rome', the result is City, U1, nothing and Rome, each
            // followed by SEARCH_SEPARATOR_CHAR, so an empty field shows up as two adjacent
            // separators. Default, UItype, Required and UIControlName are left out.
            DynamicItemSearchString.Append(this._fieldName + SEARCH_SEPARATOR_CHAR);
            DynamicItemSearchString.Append(this._userCode + SEARCH_SEPARATOR_CHAR);
            DynamicItemSearchString.Append(this._description + SEARCH_SEPARATOR_CHAR);
            DynamicItemSearchString.Append(this._value + SEARCH_SEPARATOR_CHAR);
            return DynamicItemSearchString.ToString();
        }
        #endregion
    }
}
