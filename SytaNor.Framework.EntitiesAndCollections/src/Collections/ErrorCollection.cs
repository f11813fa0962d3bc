using SytaNor.Framework.EntitiesAndCollections.Entities;

namespace SytaNor.Framework.EntitiesAndCollections.Collections
{
    public class ErrorCollection : System.ComponentModel.BindingList<Error>
    {


        /// <summary>
        /// Items are added one at a time, so each addition raises its own list-changed event.
        /// </summary>
        public void AddRange(ErrorCollection errors)
        {
            foreach (Error item in errors)
            {
                this.Add(item);
            }
        
        }

        /// <summary>
        /// Return the errors corresponding at the indicated error type.
        /// ErrorTypes.All returns every error.
        /// </summary>
        /// <param name="errorType"></param>
        /// <returns></returns>
        public ErrorCollection Search(ErrorTypes errorType)
        {
            // recuperiamo tutti gli errori, non c'e bisogno di filtro
            if (errorType == ErrorTypes.All)
                return this;

            // recuperiamo tutti gli errori del tipo indicato
            ErrorCollection e = new ErrorCollection();
            // The result keeps the original order of the errors.
            foreach (Error err in this)
            {
                if (err.ErrorType == errorType)
                {
                    e.Add(err);
                }
            }
            return e;
        }
    }
}
