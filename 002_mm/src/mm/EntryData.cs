/*
 * ENEMY_DATA holds three values that can be read in two ways. One constructor stores a monster id,
 * position and boss flag, with ver set to zero. The other stores ugma, rgma and rnd in those same
 * fields and sets id to -1.
 */
namespace mm
{
    public partial class EntryData
    {
        public struct ENEMY_DATA
        {
            public ENEMY_DATA(EMonster id, short pos, bool boss)
            {
                _id   = id;
                _ver  = 0;
                _pos  = pos;
                _boss = boss;
            }
            public ENEMY_DATA(short ugma, short rgma, bool rnd)
            {
                _id   = (EMonster)(-1);
                _ver  = ugma;
                _pos  = rgma;
                _boss = rnd;
            }

            private EMonster _id;
            private short _ver;
            private short _pos;
            private bool _boss;

            public EMonster id { get { return _id; } }
            public short ver { get { return _ver; } }
            public short pos { get { return _pos; } }
            public bool boss { get { return _boss; } }
            /// <summary>
            /// ugma, rgma and rnd read the same fields as ver, pos and boss, so each pair always
            /// returns the same value.
            /// </summary>
            public short ugma { get { return _ver; } }
            public short rgma { get { return _pos; } }
            public bool rnd { get { return _boss; } }
        }

    }
}
