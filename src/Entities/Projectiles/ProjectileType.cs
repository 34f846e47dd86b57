namespace SurvivalGame.Entities.Projectiles
{
    /// <summary>
    /// What one kind of projectile looks like and how it flies: its sprite on the weapons sheet (-1
    /// for none), speed in pixels per second, range in pixels, size, trail particle and the status
    /// effect it leaves on what it hits (255 for none). Each type registers itself under its id.
    /// </summary>
    public class ProjectileType
    {
        public static ProjectileType[] types = new ProjectileType[20];

        public int id;
        public int sprite;
        public float speed;
        public float range;
        public int size;
        public byte particle;
        public byte effect = 255;
        public float effectTime;

        public ProjectileType(int id, int sprite, float speed, float range, int size, byte particle)
        {
            this.id = id;
            this.sprite = sprite;
            this.speed = speed;
            this.range = range;
            this.size = size;
            this.particle = particle;
            types[id] = this;
        }

        public ProjectileType SetEffect(byte effect, float time)
        {
            this.effect = effect;
            effectTime = time;
            return this;
        }
    }
}
