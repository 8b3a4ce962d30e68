#pragma warning disable 1591


namespace JalraLio.Medkit.Bluetooth.Android {
	
	
	/// <summary>Application and third-party resources.</summary>
	public class Resource : global::_Microsoft.Android.Resource.Designer.Resource {
		public Resource() {
		}
	}
}
#pragma warning restore 1591
