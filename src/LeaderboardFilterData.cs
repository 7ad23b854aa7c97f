/*
 * Holds leaderboard filter settings. Assigning FilterClasses or FilterCarId clears
 * FilterByCarLevel, while SetFilterByCarLevel stores classes without touching that flag.
 * HasFilters is true when a car id or a non-empty class list is set.
 */
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;
public class LeaderboardFilterData {
	public Distance Distance;
	public bool FilterByCarLevel = true;
	private List<CarClassTier> filterClasses;

	public List<CarClassTier> FilterClasses {
		get { return filterClasses; }
		set {
			FilterByCarLevel = false;
			filterClasses = value;
		}
	}

	private int? filterCarId;
	public int? FilterCarId {
		get { return filterCarId; }
		set {
			FilterByCarLevel = false;
			filterCarId = value;
		}
	}

	public void SetFilterByCarLevel(List<CarClassTier> filter) {
		filterClasses = filter;
	}

	public bool HasFilters() {
		return FilterCarId != null || (FilterClasses != null && FilterClasses.Count > 0);
	}
}
