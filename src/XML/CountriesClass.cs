using System.Collections;

namespace OnLineLive.XML
{
	/// <summary>
	/// The fixed lists behind the channel tree: countries, TV and radio genres, on-demand genres
	/// and the music subgenres shown under "Free Music".
	/// </summary>
	public class CountriesClass
	{
		public CountriesClass()
		{
		}

		/// <summary>
		/// The USA is split in three and the "U. KINGDOM)" spelling is the stored name; the exports
		/// rename both.
		/// </summary>
		public static ArrayList loadArray()
		{
			return new ArrayList(new string[] {
				"Argentina", "Australia", "Brazil", "Canada", "Chile", "China", "Colombia", "France",
				"Germany", "India", "Italy", "Japan", "Mexico", "Netherlands", "Portugal", "Russia",
				"Spain", "U. KINGDOM)", "USA (A-G)", "USA (H-P)", "USA (Q-Z)", "Venezuela" });
		}

		public static ArrayList loadArrayGenre()
		{
			return new ArrayList(new string[] {
				"General", "Music", "Movies", "Sports", "News", "Kids", "Religious", "Adult" });
		}

		public static ArrayList loadArrayOnDemandGenre()
		{
			return new ArrayList(new string[] {
				"Free Music", "Technology", "Movie Trailers", "Music Videos", "Comedy" });
		}

		public static ArrayList loadArrayMusicGenre()
		{
			return new ArrayList(new string[] {
				"Music-General", "Rock", "Pop", "Jazz", "Classical", "Latin", "Dance" });
		}
	}
}
