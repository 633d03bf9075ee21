namespace Com.Google.Android.Gms.Common.Api{
	/// <summary>
	/// Base class for a result from a Google API. Typically, it also includes a <see cref="Com.Google.Android.Gms.Common.Api.Status"/>.
	/// <p>
	/// Example: when you call <see cref="Com.Google.Android.Gms.Drive.DriveFolder.ListChildren"/>, you get
	/// a <see cref="Com.Google.Android.Gms.Common.Api.Result"/>. The <c>Status</c> of the result indicates
	/// whether the operation succeeded, and the resulting <see cref="Com.Google.Android.Gms.Drive.MetadataBuffer"/>
	/// contains the list of children of the folder.
	/// </p>
	/// </summary>
	public interface Result{

		/// <summary>
		/// Returns a <see cref="Com.Google.Android.Gms.Common.Api.Status"/> for this result. If a <c>Status</c>
		/// is not applicable or available for a particular API method, this method may return <code>null</code>.
		/// </summary>
		/// <returns>
		/// an object encoding success or failure, and other descriptive information.
		/// </returns>
		Status getStatus ();
	}
}
