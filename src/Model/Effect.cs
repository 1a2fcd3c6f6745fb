/*
 * A short-lived visual effect whose lifetime depends on its type. Timed types count substatus up
 * once per frame and queue themselves for removal at their limit. A ShooterHost has no timer; it
 * runs its own BulletShooter and is removed when that shooter finishes. Moved is raised every
 * frame, which lets a listening view animate from substatus.
 */
using System;
using System.Windows;
using Loopy.Helper;
using Loopy.Data;

namespace Loopy.Model
{
	public class Effect : Object
	{
        public enum Type
        {
            Skeleton,
            Gyuin,
            ShooterHost,
            HitPlayerShot,
            Grazing,
        };

        /// <summary>
        /// These limits are counted in Update calls, so the fade in the Gyuin sprite divides by
        /// GyuinDel to map the count into 0 to 1.
        /// </summary>
        public const int SkeletonDel = 60;
        public const int GyuinDel = 60;
        public const int GrazingDel = 15;

        public int substatus; //内部状態
        private Type _type;

        /// <summary>
        /// Set only by the position and bullet-type constructor. Other types leave it null.
        /// </summary>
        protected BulletShooter shooter = null;

		public Effect( Type type )
		{
            this.substatus = 0;
            this._type = type;
		}

        /// <summary>
        /// Builds an effect that exists only to run a volley from a fixed point. Its lifetime is
        /// the shooter's lifetime.
        /// </summary>
        public Effect(Point _position, BulletType _bullettype)
        {
            this.substatus = 0;
            _type = Type.ShooterHost;
            this.position = _position;
            this.shooter = new BulletShooter(_position , _bullettype);
        }

		public override void Update()
		{
            switch (_type)
            {
                case Type.Skeleton:
                    // The counter reaches 60 after 60 frames. The frame after that queues the
                    // effect.
                    if (substatus >= SkeletonDel)
                    {
                        ObjData.Instance._effectArray2remove.Add(this);
                    }
                    else
                    {
                        this.substatus++;
                    }
                    break;
                case Type.Gyuin:
                    if (substatus >= GyuinDel)
                    {
                        ObjData.Instance._effectArray2remove.Add(this);
                    }
                    else
                    {
                        this.substatus++;
                    }
                    break;
                case Type.HitPlayerShot:
                    // A hit flash lasts 30 frames; this limit is a literal rather than a named
                    // constant.
                    if (substatus >= 30)
                    {
                        ObjData.Instance._effectArray2remove.Add(this);
                    }
                    else
                    {
                        this.substatus++;
                    }
                    break;
                case Type.ShooterHost:
                    // Removal is queued on the frame the shooter reports that its volley is done.
                    if (shooter.Update() == true)
                    {
                        ObjData.Instance._effectArray2remove.Add(this);
                    }
                    break;
                case Type.Grazing:
                    if (substatus >= GrazingDel)
                    {
                        ObjData.Instance._effectArray2remove.Add(this);
                    }
                    else
                    {
                        this.substatus++;
                    }
                    break;
                // Every declared type has a case, so only a value cast outside the enum reaches
                // this.
                default:
                    break;
            }
            
            
            OnMoved(this);
        }
    }
}
