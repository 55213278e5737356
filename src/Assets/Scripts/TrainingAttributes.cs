/*
 * Stores a critter's mood values and life-stage counters. A new instance is adult with 100
 * juvenile and 100 adult points, and cloning copies all six values.
 */
namespace zalsario {
	public class TrainingAttributes : ITrainingAttributes {
		public TrainingAttributes() {
			maturity = "adult";
			juvenilePoints = 100;
			adultPoints = 100;
		}

		public int stress { get; set; }
		public int hunger { get; set; }
		public int sadness { get; set; }
		public string maturity { get; set; }
		public int juvenilePoints { get; set; }
		public int adultPoints { get; set; }

		public void CloneTrainingAttributes(ITrainingAttributes taToCloneFrom) {
			this.stress = taToCloneFrom.stress;
			this.hunger = taToCloneFrom.hunger;
			this.sadness = taToCloneFrom.sadness;
			this.maturity = taToCloneFrom.maturity;
			this.juvenilePoints = taToCloneFrom.juvenilePoints;
			this.adultPoints = taToCloneFrom.adultPoints;
		}
	}
}
