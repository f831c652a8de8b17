/*
 * Describes one reward as goods type, id and count, built from a ConfBonus entry or from a type
 * and count with id left at zero; NameWithColor asks ItemMan for the display name on every read.
 */
namespace CALTAVIA
{
    public class DataAward
    {
        public EGoodsType type;
        public int id;
        public int num;

        public string NameWithColor { get { return Bean<ItemMan>.Instance.GoodsName(type, id); } }
        public DataAward (EGoodsType inType, int inNum) { type = inType; num = inNum; }
        public DataAward(ConfBonus data){ type = data.bonus_type; id = data.bonus_id; num = data.bonus_count; }
    }
}
