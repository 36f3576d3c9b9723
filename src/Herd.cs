using System;

/// <summary>
/// One herd of a wave: count enemies of one type on one road, the first after delay seconds, then
/// one every interval seconds.
/// </summary>
public class Herd {
	public readonly EnemyType type;
	public readonly int road;
	public readonly int count;
	public readonly float delay;
	public readonly float interval;

	public Herd(XmlHerd xmlHerd) {
		type = (EnemyType)Enum.Parse(typeof(EnemyType), xmlHerd.type);
		road = xmlHerd.road;
		count = xmlHerd.count;
		delay = xmlHerd.delay;
		// No interval in the level file means the default gap.
		interval = xmlHerd.interval == 0 ? Constants.DEFAULT_TIME_BETWEEN_HERDS : xmlHerd.interval;
	}
}
