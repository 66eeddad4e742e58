namespace VALNEVIK.AccountRight.API.Version2.Controllers.Extensions
{
    using VALNEVIK.AccountRight.API.Version2.Contracts;

    /// <summary>
    /// ContractControllerExtensions
    /// </summary>
    public static class ContractControllerExtensions
    {
        /// <summary>
        /// BuildPhotoUri
        /// </summary>
        /// <param name="entity">The target entity to build the photo Uri</param>
        public static void BuildPhotoUri(this Contact entity)
        {
            // Contacts without a photo keep whatever PhotoURI they already had.
            if (entity.HasPhoto)
            {
                // Relative resolution against entity.Uri drops its last segment unless it ends in
                // "/", e.g. ".../Contact/Customer/" plus "{UID}/Photo".
                entity.PhotoURI = new System.Uri(entity.Uri, string.Format("{0}/Photo", entity.UID));
            }
        }
    }
}
