using System.Collections.Generic;

namespace Loopy.Model
{
    /// <summary>
    /// The lists of the game in progress. Models queue themselves in the ..Array2remove lists;
    /// the game takes them off their lists at the end of the frame.
    /// </summary>
    public class ObjData
    {
        public static ObjData Instance = new ObjData();

        public List<Enemy> _enemyArray = new List<Enemy>();
        public List<Bullet> _bulletArray = new List<Bullet>();
        public List<Bomb> _bombArray = new List<Bomb>();
        public List<Explosion> _explosionArray = new List<Explosion>();
        public List<Effect> _effectArray = new List<Effect>();
        public List<EnemyBullet> _enemybulletArray = new List<EnemyBullet>();

        public List<Enemy> _enemyArray2remove = new List<Enemy>();
        public List<Bullet> _bulletArray2remove = new List<Bullet>();
        public List<Explosion> _explosionArray2remove = new List<Explosion>();
        public List<Effect> _effectArray2remove = new List<Effect>();
        public List<EnemyBullet> _enemybulletArray2remove = new List<EnemyBullet>();
    }
}
