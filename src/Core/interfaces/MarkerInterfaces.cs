namespace zalsario
{
	// implemented by lookups whose members are all static; nothing is called through these
	public interface IRegionLookup {}
	public interface ICritterLookup {}
	public interface ISkillGFXLookup {}
	public interface IBattleStageLookup {}
	public interface IShopLookup {}
	public interface ICashItemLookup {}
	public interface ICoinItemLookup {}
	public interface IEnergyItemLookup {}
	public interface ISlotItemLookup {}
	public interface IFoodLookup {}
	public interface ICritterTokenItemLookup {}
	public interface IMiscLookUp {}
	public interface IInput {}
	public interface IGuestData {}
	public interface IAdsManager {}
}
