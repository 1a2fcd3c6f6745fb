/*
 * Runs one play of the game. The constructor builds the ground, the city and the player, shows the
 * stored high score and the start banner, then hooks Game_Rendering to
 * CompositionTarget.Rendering. Each frame raises the level and sends in enemies on fixed frame
 * counts, moves the player from the keys held, fires, updates the city and every list in ObjData,
 * resolves hits, and then takes queued objects off their lists and the canvas. Models such as
 * MapoTofu and BulletShooter reach this game through the static Game.Instance. Game over or time
 * over unhooks the frame handler and may store a new high score, after which Enter returns to the
 * title.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Loopy.Data;
using Loopy.Helper;
using Loopy.Model;

namespace Loopy
{
    /// <summary>
    /// The game page: the ground, the city at its centre, the player in the sky, the score and
    /// the high score. A frame a call of CompositionTarget.Rendering until game over or time over.
    /// </summary>
    public partial class Game : UserControl
    {
        /// <summary>
        /// The game being shown; the models read it.
        /// </summary>
        public static Game Instance;

        /// <summary>
        /// An enemy every 180 frames; with frame starting at 1, the first one comes at frame 180.
        /// </summary>
        private const int AppearanceInterval = 180;
        private const int LevelInterval = 60;
        /// <summary>
        /// The level rises one each LevelInterval frames, so it reaches 666 at frame 666 × 60 =
        /// 39,960, before TimeLimit's 720 × 60 = 43,200.
        /// </summary>
        public const int MaxLevel = 666;
        private const int GameStartFrames = 120;
        private const int TimeLimit = 720 * 60;
        /// <summary>
        /// With Z held, a shot comes on the first frame and then on every 8th one.
        /// </summary>
        private const int ShotInterval = 8;
        private const double PlayerSpeed = 4;

        public int level;
        public Ground ground;
        public Model.MapoTofu player;
        private Model.City city;
        /// <summary>
        /// A circle of radius 20 that follows the player; an enemy bullet inside it counts as a
        /// graze, once per bullet.
        /// </summary>
        private Collision graze;
        private UserControl gameStart;
        /// <summary>
        /// The keys down now: KeyDown adds and KeyUp removes, so repeated key-downs of a held key
        /// change nothing.
        /// </summary>
        private readonly HashSet<Key> keys = new HashSet<Key>();
        private int frame;
        private int shotWait;
        /// <summary>
        /// Counts appearances without end; Appear wraps it onto the table with a modulo.
        /// </summary>
        private int appearance;
        private ulong score;
        /// <summary>
        /// Set only by End; it lets Enter leave and keeps time over from following a game over in
        /// the same frame.
        /// </summary>
        private bool isOver;

        public Game()
        {
            // Set first, so any code run from here on that reads Game.Instance finds this game.
            Instance = this;
            InitializeComponent();
            // A fresh ObjData, so that nothing from an earlier game stays in the lists.
            ObjData.Instance = new ObjData();

            this.ground = new Ground();
            this.city = new Model.City();
            // The city sits on the ground: its y adds the ground's position.Y, the ground's indexY
            // and its own indexY.
            this.city.position = new Point( this.Width / 2, this.ground.position.Y + this.ground.indexY + this.city.indexY );
            this.GameObjectCanvas.Children.Add( new Sprite.City( this.city ) );
            this.player = new Model.MapoTofu();
            this.player.position = new Point( this.Width / 2, 100 );
            this.GameObjectCanvas.Children.Add( new Sprite.MapoTofu( this.player ) );
            this.graze = new Collision();
            this.graze.radius = 20;

            // End parses this stored text back as a number, so it has to be in the "#,0" form that
            // Format writes.
            this.HighScoreText.Text = HighScore.ReadHighScore();

            this.gameStart = new Sprite.GameStart();
            this.LayoutRoot.Children.Add( this.gameStart );
            // Hooked last, so the first frame only comes once everything above exists.
            CompositionTarget.Rendering += this.Game_Rendering;
        }

        private void UserControl_Loaded( object sender, RoutedEventArgs e )
        {
            // Takes the focus so that the key events reach this control.
            this.Focus();
        }

        private void UserControl_KeyDown( object sender, KeyEventArgs e )
        {
            this.keys.Add( e.Key );
            // Enter does nothing while playing. The parent has to be a PageSwitcher, or the cast
            // throws.
            if ( this.isOver && e.Key == Key.Enter ) {
                ( (PageSwitcher)this.Parent ).Navigate( new Title() );
            }
        }

        private void UserControl_KeyUp( object sender, KeyEventArgs e )
        {
            this.keys.Remove( e.Key );
        }

        private void Game_Rendering( object sender, EventArgs e )
        {
            ObjData data = ObjData.Instance;
            // Counted first, so the first frame is frame 1 and the modulo checks below never match
            // on it.
            this.frame++;
            if ( this.frame == GameStartFrames ) this.LayoutRoot.Children.Remove( this.gameStart );
            if ( this.frame % LevelInterval == 0 && this.level < MaxLevel ) this.level++;
            if ( this.frame % AppearanceInterval == 0 ) this.Appear();

            // Right and Left together cancel to 0, so x is −4, 0 or 4 pixels a frame; y is the
            // same with Down and Up.
            this.player.vector.x = ( this.keys.Contains( Key.Right ) ? PlayerSpeed : 0 ) - ( this.keys.Contains( Key.Left ) ? PlayerSpeed : 0 );
            this.player.vector.y = ( this.keys.Contains( Key.Down ) ? PlayerSpeed : 0 ) - ( this.keys.Contains( Key.Up ) ? PlayerSpeed : 0 );
            // MapoTofu.Update halves the speed under Shift, so 2 pixels a frame.
            this.player.IsWithShift = this.keys.Contains( Key.Shift );
            this.player.Update();
            // Follows the player after the move, so this frame's graze test uses the new position.
            this.graze.position = this.player.position;
            this.Shoot();

            // Kept to catch the moment the status turns to Gyuiin, so the effect is added once and
            // not on every frame the city stays in it.
            Model.City.Status before = this.city.status;
            this.city.Update();
            if ( before != Model.City.Status.Gyuiin && this.city.status == Model.City.Status.Gyuiin ) {
                this.GameObjectCanvas.Children.Add( new Sprite.Effect.Gyuin( this.AddEffect( Effect.Type.Gyuin, this.city.position ) ) );
            }

            // List.ForEach throws if its list changes while it runs, so no Update may add to or
            // remove from its own list; removals go to the ..2remove lists instead.
            data._enemyArray.ForEach( enemy => enemy.Update() );
            data._bulletArray.ForEach( bullet => bullet.Update() );
            data._bombArray.ForEach( bomb => bomb.Update() );
            data._explosionArray.ForEach( explosion => explosion.Update() );
            data._effectArray.ForEach( effect => effect.Update() );
            data._enemybulletArray.ForEach( bullet => bullet.Update() );

            // After every Update, so hits use this frame's positions, and before Remove, so the
            // lists stay unchanged while Collide walks them.
            this.Collide();

            // Bombs have no removal queue; Collide takes them off directly.
            this.Remove( data._enemyArray, data._enemyArray2remove );
            this.Remove( data._bulletArray, data._bulletArray2remove );
            this.Remove( data._explosionArray, data._explosionArray2remove );
            this.Remove( data._effectArray, data._effectArray2remove );
            this.Remove( data._enemybulletArray, data._enemybulletArray2remove );

            // Reached on frame 43,200 unless the game is already over.
            if ( !this.isOver && this.frame >= TimeLimit ) this.End( new Sprite.TimeOver() );
        }

        /// <summary>
        /// Z fires straight down every ShotInterval frames while held; X drops a bomb when none
        /// is falling.
        /// </summary>
        private void Shoot()
        {
            // shotWait cycles 0 to 7 while Z is held and fires on 0: a shot on held frames 1, 9,
            // 17 and so on. Letting go resets it, so the next press fires at once.
            if ( this.keys.Contains( Key.Z ) ) {
                if ( this.shotWait == 0 ) {
                    Model.Bullet bullet = new Model.Bullet();
                    // Point is a struct, so the bullet gets a copy of the position and does not
                    // follow the player.
                    bullet.position = this.player.position;
                    bullet.radians = Math.PI / 2;
                    ObjData.Instance._bulletArray.Add( bullet );
                    this.GameObjectCanvas.Children.Add( new Sprite.Bullet( bullet ) );
                }
                this.shotWait = ( this.shotWait + 1 ) % ShotInterval;
            } else {
                this.shotWait = 0;
            }
            // Only one bomb at a time; holding X drops the next one on the frame after the last
            // one bursts.
            if ( this.keys.Contains( Key.X ) && ObjData.Instance._bombArray.Count == 0 ) {
                Model.Bomb bomb = new Model.Bomb();
                bomb.position = this.player.position;
                ObjData.Instance._bombArray.Add( bomb );
                this.GameObjectCanvas.Children.Add( new Sprite.Bomb( bomb ) );
            }
        }

        /// <summary>
        /// Sends in the next entry of the appearance table: walkers on the ground, airplanes high
        /// in the sky.
        /// </summary>
        private void Appear()
        {
            // Post-increment: the first call uses entry 0, and after the 8 entries of the table
            // the 9th call starts again at entry 0.
            EnemyAppearanceData entry = EnemyAppearanceData.AppearanceData[this.appearance++ % EnemyAppearanceData.AppearanceData.Length];
            Enemy enemy;
            UserControl view;
            switch ( entry.type ) {
                case EnemyType.Worker:
                    Model.Worker worker = new Model.Worker();
                    view = new Sprite.Worker( worker );
                    enemy = worker;
                    break;
                case EnemyType.Soldier:
                    Model.Soldier soldier = new Model.Soldier();
                    view = new Sprite.Soldier( soldier );
                    enemy = soldier;
                    break;
                case EnemyType.General:
                    enemy = new General();
                    view = new Sprite.Cloud( enemy );
                    break;
                // Airplane and any other type.
                default:
                    enemy = new Airplane();
                    view = new Sprite.Cloud( enemy );
                    break;
            }
            enemy.SetData( entry );
            // Starts 20 pixels off screen: at −20 on the left, at Width + 20 on the right.
            double x = entry.side == MotionData.Side.LEFT ? -20 : this.Width + 20;
            // Airplanes fly at y 60. The others stand on the ground, stacked the same way as the
            // city.
            double y = entry.type == EnemyType.Airplane ? 60 : this.ground.position.Y + this.ground.indexY + enemy.indexY;
            enemy.position = new Point( x, y );
            ObjData.Instance._enemyArray.Add( enemy );
            this.GameObjectCanvas.Children.Add( view );
        }

        private void Collide()
        {
            ObjData data = ObjData.Instance;
            foreach ( Model.Bullet bullet in data._bulletArray ) {
                // Find gives the first enemy hit in list order, so a bullet damages only one enemy
                // and is queued for removal.
                Enemy enemy = data._enemyArray.Find( target => Model.Helper.IsHitRect( bullet, target ) );
                if ( enemy != null ) {
                    bullet.isHit = true;
                    data._bulletArray2remove.Add( bullet );
                    this.GameObjectCanvas.Children.Add( new Sprite.Effect.HitPlayerShot( this.AddEffect( Effect.Type.HitPlayerShot, bullet.position ) ) );
                    enemy.life -= Model.Bullet.Damage;
                }
            }
            // Walks a copy, because the loop removes bombs from the list it would otherwise be
            // walking.
            foreach ( Model.Bomb bomb in data._bombArray.ToArray() ) {
                // A bomb bursts on the ground or on any enemy, and leaves an explosion where it
                // was.
                if ( Model.Helper.IsHitRect( bomb, this.ground ) || data._enemyArray.Exists( enemy => Model.Helper.IsHitRect( bomb, enemy ) ) ) {
                    data._bombArray.Remove( bomb );
                    this.GameObjectCanvas.Children.Remove( bomb.uielement );
                    Explosion explosion = new Explosion();
                    explosion.position = bomb.position;
                    data._explosionArray.Add( explosion );
                    this.GameObjectCanvas.Children.Add( new Sprite.Cloud( explosion ) );
                }
            }
            foreach ( Explosion explosion in data._explosionArray ) {
                // On every frame an explosion lasts, each enemy it overlaps loses Explosion.Damage
                // again.
                data._enemyArray.FindAll( enemy => Model.Helper.IsHitRect( explosion, enemy ) ).ForEach( enemy => enemy.life -= Explosion.Damage );
            }
            // FindAll returns a new list, so queueing does not disturb it. A dead enemy stays on
            // _enemyArray until Remove runs later in this frame.
            foreach ( Enemy enemy in data._enemyArray.FindAll( enemy => enemy.life <= 0 ) ) {
                data._enemyArray2remove.Add( enemy );
                this.GameObjectCanvas.Children.Add( new Sprite.Effect.Skeleton( this.AddEffect( Effect.Type.Skeleton, enemy.position ) ) );
                this.score += enemy.score;
                this.ScoreText.Text = Format( this.score );
                // The enemy's bullet number indexes BulletTypeData. Entry 0 has bulletnum 0, so it
                // adds nothing; a number past the table's end throws.
                BulletType bulletType = BulletType.BulletTypeData[enemy.data.bullet];
                if ( bulletType.bulletnum != 0 ) data._effectArray.Add( new Effect( enemy.position, bulletType ) );
            }
            foreach ( EnemyBullet bullet in data._enemybulletArray ) {
                // The first enemy bullet touching the player ends the game, and the rest of this
                // frame still runs after the return.
                if ( Model.Helper.IsHitCircles( this.player, bullet ) ) {
                    this.End( new Sprite.GameOver() );
                    return;
                }
                // IsGrazed lets each bullet count once. A bullet that hits the player never gets
                // here, because of the return above.
                if ( !bullet.IsGrazed && Model.Helper.IsHitCircles( this.graze, bullet ) ) {
                    bullet.IsGrazed = true;
                    this.GameObjectCanvas.Children.Add( new Sprite.Effect.Grazing( this.AddEffect( Effect.Type.Grazing, bullet.position ) ) );
                }
            }
        }

        /// <summary>
        /// Adds the effect to the list and returns it, so the caller can hand it to its sprite.
        /// </summary>
        private Effect AddEffect( Effect.Type type, Point position )
        {
            Effect effect = new Effect( type );
            effect.position = position;
            ObjData.Instance._effectArray.Add( effect );
            return effect;
        }

        /// <summary>
        /// Takes each queued item off its list and its view off the canvas. It then empties the
        /// queue for the next frame.
        /// </summary>
        private void Remove<T>( List<T> list, List<T> removed ) where T : Model.Object
        {
            foreach ( T item in removed ) {
                list.Remove( item );
                this.GameObjectCanvas.Children.Remove( item.uielement );
            }
            removed.Clear();
        }

        /// <summary>
        /// Stops the game under the banner; a score above the high score is stored as the new one.
        /// </summary>
        private void End( UserControl banner )
        {
            // Unhooked first, so no more frames run. The frame that called End still finishes.
            CompositionTarget.Rendering -= this.Game_Rendering;
            this.isOver = true;
            this.LayoutRoot.Children.Add( banner );
            // Reads the stored text back with thousands separators, the way Format wrote it; text
            // in any other form makes Parse throw.
            ulong highest = ulong.Parse( HighScore._highestScore, NumberStyles.AllowThousands, CultureInfo.InvariantCulture );
            // Only a strictly higher score replaces the old one; a tie keeps it.
            if ( this.score > highest ) {
                HighScore._highestScore = Format( this.score );
                HighScore.WriteOutHighScore();
                this.HighScoreText.Text = HighScore._highestScore;
            }
        }

        private static string Format( ulong value )
        {
            // Groups digits with commas, whatever the culture: 1234567 gives "1,234,567" and 0
            // gives "0".
            return value.ToString( "#,0", CultureInfo.InvariantCulture );
        }
    }
}
