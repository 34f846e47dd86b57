/*
 * Runs the player-controlled mob: each Update refreshes the held item from the hotbar's selected
 * slot, turns input into velocity, attacks and item use, then updates the helper managers, step
 * sounds, respawn timing, light radius and camera. Items live in two inventories, a 30-slot main
 * inventory and an 8-slot hotbar, and the pickup, material and ammo methods search them in
 * different orders. An attack fires a projectile when a HoldItem is held, uses up ammo or energy,
 * and then strikes the cursor tile if it is within a 3-tile Manhattan range. Die drops every
 * carried item and marks the entity inactive, and Update respawns it once respawnTimer reaches
 * respawnTime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SurvivalGame.GUI;
using SurvivalGame.StatusEffects;
using SurvivalGame.TileEngine;
using SurvivalGame.Entities.Projectiles;
using SurvivalGame.Items.Resources;
using SurvivalGame.Items;
using Microsoft.Xna.Framework;
using SurvivalGame.Crafting;
using SurvivalGame.Menus;
using SurvivalGame.Entities.Particles;
using SurvivalGame.Sounds;
using ForsakenIsleAlpha.Items;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Entities.PlayerFolder;
using ForsakenIsleAlpha.PlayerHelpers;

namespace SurvivalGame.Entities
{
    public class PlayerEntity : Mob
    {
        /// <summary>
        /// Computed from the screen size when the type is first used, and computed again in the
        /// constructor so the hotbar uses the settings in force when the player is created: 250
        /// left of centre and 110 above the bottom edge.
        /// </summary>
        public static int hotbarX = Settings.ScreenWidth / 2 - 250;
        public static int hotbarY = Settings.ScreenHeight - 110;
        public Player player;
        public Inventory items;
        public GearManager gear;
        public HotbarGUI hotbar;
        public WeaponManager weaponMan;
        public ActionManager actionMan;
        public PickupNotifier pickupNotifier;
        public FishingHandler fishHand;
        /// <summary>
        /// Kept in its own field so HandleAnimation can switch to it and HatFrameZ can recognise it
        /// by reference.
        /// </summary>
        private Animation fishing;

        /// <summary>
        /// Reassigned from the hotbar's selected slot at the start of every Update and may be null,
        /// which is why most methods here test it before use.
        /// </summary>
        public Item holding;
        public Point spawnPoint;
        public int spawnLevel;

        /// <summary>
        /// Manhattan-distance limit used by TileInRange for tile attacks and for placing items.
        /// </summary>
        private int tileRange = 3;
        public float respawnTimer = 0;
        public float respawnTime = 2;
        public float stepSoundTime = 0.33f;
        public float stepTimer;

        /// <summary>
        /// Vertical hat offset for each frame index of the current animation, multiplied by scale
        /// in HatFrameZ; there are four entries.
        /// </summary>
        private int[] FrameHatPos = { -6, -5, -7, -7 };

        public PlayerEntity(Vector2 p, Player player) : base(p)
        {
            hotbarX = Settings.ScreenWidth / 2 - 250;
            hotbarY = Settings.ScreenHeight - 110 ;
            // Starting at stepSoundTime means the first frame of movement already reaches the
            // threshold, so a step sound plays as soon as walking begins.
            this.stepTimer = stepSoundTime;
            this.player = player;
            this.speed = 150;
            this.atkSpeed = 0.25f;
            this.maxLife = 100;
            
            this.currentAnim = new Animation(Animation.PLAYERRUN,true);
            this.idle = new Animation(Animation.PLAYERIDLE,true);
            this.run = new Animation(Animation.PLAYERRUN, true);
            this.fishing = new Animation(Animation.PLAYERFISH, true);
            this.w = this.h = 14;

            this.weaponMan = new WeaponManager(this);
            this.actionMan = new ActionManager(this);
            this.pickupNotifier = new PickupNotifier(this);
            this.fishHand = new FishingHandler(this);
            this.items = new Inventory(30);
            // The hotbar has its own 8-slot inventory, separate from the 30-slot main inventory
            // above.
            this.hotbar = new HotbarGUI(hotbarX, hotbarY, 9, new Inventory(8));

            this.statusEffects = new StatusEffectList(this);
            this.gear = new GearManager();
        }

        public override void Init()
        {
            base.Init();
            // FindSpawn samples the current level and also sets spawnLevel, so the overworld
            // assignment on the next line only restates it.
            spawnPoint = FindSpawn();
            spawnLevel = IslandGame.OVERWORLD;
        }

        private void AddAllWeapons()
        {
            // Gives one item of every non-null WeaponResource, built with a value of -1 and passed
            // through TakeItem, so each one also triggers a pickup notice and a craft-unlock
            // check.
            foreach (Resource r in Resource.resources)
                if (r != null && r is WeaponResource)
                    TakeItem(Item.GetItem(r, -1));
        }

        public override void Update(float seconds)
        {
            // Read before input handling so that attacks, item use and dropping this frame all act
            // on the slot selected now.
            holding = hotbar.GetSelectedItem();
            HandleInput(seconds);
            AttemptMove(knockback);
            hotbar.Update(seconds);
            gear.Update(seconds);
            pickupNotifier.Update(seconds);
            fishHand.Update(seconds);
            weaponMan.Update(seconds);
            actionMan.Update(seconds);

            // A step sound plays every 0.33 s of movement, taken from the tile under the player at
            // half volume; stepTimer keeps its partial count while the player stands still.
            if (vel != Vector2.Zero)
            {
                stepTimer += seconds;
                if (stepTimer >= stepSoundTime)
                {
                    stepTimer = 0;
                    this.GetTileOn().walksound.Play(0.5f);
                }
            }

            base.Update(seconds);

            // Die sets active false; after respawnTime (2) accumulated seconds the player
            // respawns.
            if (!active)
            {
                respawnTimer += seconds;
                if (respawnTimer >= respawnTime)
                    Spawn();
            }

            // The light radius is recomputed every frame from GetLight, so picking up or putting
            // away a torch takes effect at once.
            l.lightmap.SetLightRadius(pos, GetLight());
            Camera.TweenTo(pos);

            // Runs every frame, including while the player is dead and inactive.
            GetTileOn().TouchedByPlayer(this);
        }

        public override void HandleAnimation(float seconds)
        {
            // Fishing takes priority over the run and idle choice made by the base class.
            if (IsFishing())
            {
                SetAnim(fishing);
                return;
            }
            base.HandleAnimation(seconds);
        }

        public void PlaceStairs(int x, int y, int tier, int tile) => player.level.PlaceStairs(x, y, tier, tile);
        public void CraftedRecipe(Recipe r) => player.itemWiki.UnlockRecipe(r.id, 2);

        public void TryFish(int tileX, int tileY, int liquid)
        {
            if (fishHand.CanFishIn(liquid))
            {
                // The size of the liquid body is a flood count from the clicked tile, capped at
                // 250 by the call; calling again while fishing goes through Toggle.
                int liquidSize = this.l.FloodCount(tileX, tileY, liquid, 250);
                this.fishHand.Toggle(tileX, tileY, liquid, liquidSize);
            }
        }

        public bool IsFishing()
        {
            return fishHand.isFishing;
        }

        public override void Draw(SpriteBatch b)
        {
            // The hotbar, action manager and fishing visuals are drawn even while dead; the
            // weapon, hat, buff icons and body only while active.
            hotbar.Draw(b);
            actionMan.Draw(b);
            fishHand.Draw(b);
            if (active)
            {
                weaponMan.Draw(b);
                DrawGear(b);
                DrawBuffs(b);
                base.Draw(b);
            }
        }

        public override bool Xflip()
        {
            // The sprite flips when the cursor's camera X lies left of the player, and never flips
            // while the level reports the game as inactive.
            if (player.level.GameActive())
                return Camera.MouseToCamX() < pos.X;
            return false;
        }

        public void Spawn()
        {
            // The level changes first so CheckAndSetSpawn tests the stored spawn tile on its own
            // level; MoveToSpawn changes level again in case the check replaced the spawn with an
            // overworld one, and stats are reset last.
            player.ChangeLevel(spawnLevel);
            CheckAndSetSpawn();
            respawnTimer = 0;
            active = true;
            MoveToSpawn();
            ResetStats();
        }

        public void MoveToSpawn()
        {
            player.ChangeLevel(spawnLevel);
            // Ten smoke particles mark the arrival at the spawn tile.
            this.MoveToTileCenter(spawnPoint.X, spawnPoint.Y);
            Camera.MoveTo(this.pos);
            for (int i = 0; i < 10; i++)
                this.AddParticleAtPos(Particle.smoke);
        }

        /// <summary>
        /// A spawn within 10 tiles of the top or left edge, or on an impassable tile, is replaced
        /// by a fresh one on the overworld, which is searched after moving there.
        /// </summary>
        private void CheckAndSetSpawn()
        {
            // Example: a stored spawn at (5, 40) fails the X test and is replaced even when its
            // tile is passable.
            if (spawnPoint.X < 10 || spawnPoint.Y < 10 || !l.GetTile(spawnPoint.X, spawnPoint.Y).IsPassable())
            {
                player.ChangeLevel(IslandGame.OVERWORLD);
                spawnPoint = FindSpawn();
                spawnLevel = IslandGame.OVERWORLD;
            }
        }

        public void SetNewSpawnPoint(int x, int y, int level)
        {
            // The new point is not checked here; CheckAndSetSpawn only validates it at the next
            // Spawn.
            spawnPoint = new Point(x, y);
            spawnLevel = level;
        }

        private void ResetStats()
        {
            life = GetMaxLife();
            player.stats.ResetAll();
        }

        public Point FindSpawn()
        {
            // Up to 300 random tiles over the level's full width and height are tested with
            // IsLegitSpawn; if none pass, the fallback is any sand tile found by FindRandomTile
            // within the same 300 attempts, with no water requirement.
            int atts = 300;
            spawnLevel = IslandGame.OVERWORLD;
            for (int i = 0; i < atts; i++)
            {
                int rx = r.Next(l.w);
                int ry = r.Next(l.h);
                if (IsLegitSpawn(rx, ry))
                    return new Point(rx, ry);
            }
            return l.FindRandomTile(Tile.SAND, atts);
        }

        public override bool IsLegitSpawn(int x, int y)
        {
            int range = 15;
            // A spawn must be sand with water somewhere in a 30 by 30 region that starts 15 tiles
            // up and left, so for (50, 50) the region starts at (35, 35).
            if (l.GetTile(x, y).type == Tile.SAND && l.RegionContainsTile(x - range, y - range, range * 2, range * 2, Tile.WATER))
                return true;
            return false;
        }

        public override void OnHit(int damage, Entity e)
        {
            // Knockback of strength 4 points away from the attacker (pos - e.pos), and the short
            // camera shake happens before the base class applies the damage.
            KnockBack(pos - e.pos, 4);
            Camera.Shake(0.25f);
            base.OnHit(damage, e);
        }

        private void HandleInput(float seconds)
        {
            if (active)
            {
                // Each held key adds its own component to vel, so two keys held together, such as
                // W and D, give a diagonal of about 1.41 times the speed.
                if (Input.w.down) DoMove(new Vector2(0, -GetSpeed()));
                if (Input.a.down) DoMove(new Vector2(-GetSpeed(), 0));
                if (Input.s.down) DoMove(new Vector2(0, GetSpeed()));
                if (Input.d.down) DoMove(new Vector2(GetSpeed(), 0));
                // The inventory key opens the crafting menu with no crafting table (null recipes,
                // sprite 0).
                if (Input.inventory.clicked) OpenCraftMenu(null, 0);
                if (Input.q.clicked) DropHoldingItem();
                if (Input.c.clicked) TrySetMenu(new Menus.WikiMenu(this));
                if (Input.RMBclicked()) UseItem();
                // Releasing the mouse button resets atkTimer, so an attack's build-up restarts
                // each time the button is pressed again.
                if (Input.LMBdown()) TryAttack(seconds);
                else atkTimer = 0;
            }
        }

        public void TrySetMenu(Menu m)
        {
            // Acts as a toggle: if any menu is open it is closed and the requested menu is not
            // opened, so pressing the same key again closes it.
            if (l.ActiveMenu())
            {
                l.CloseMenus();
                return;
            }
            l.SetMenu(m);
        }

        public int GetLight()
        {
            // Priority: a status-effect light higher than the best gear light wins; otherwise a
            // held torch raises the light to at least 8. Example: gear 5, effect 3 and a torch
            // give 8, while gear 10 with a torch gives 10.
            int gearL = gear.GetHighestStat(ItemStat.light);
            if (statusEffects.GetLight() > gearL)
                return statusEffects.GetLight();
            else if (HoldingTorch() && gearL < 8)
                return 8;
            else return gearL;
        }

        public override float GetSpeed()
        {
            // Movement stat is a percent bonus and slow is a percent penalty. Example: movement 20
            // and slow 50 give base × 1.2 × 0.5 = 0.6 × base; slow 100 stops the player.
            return base.GetSpeed() * (GetStatTotal(ItemStat.movement) / 100f + 1f) * (1f - GetStatTotal(ItemStat.slow) / 100f);
        }

        private void DoMove(Vector2 dir)
        {
            // Movement is ignored while a menu is open, and any accepted movement ends fishing.
            if (!l.ActiveMenu())
            {
                vel += dir;
                fishHand.EndFish();
            }
        }

        private void DropHoldingItem()
        {
            if (holding != null)
            {
                // A fresh item is built from the held item's resource and value before the hotbar
                // slot is emptied, then thrown from the player's position.
                Item drop = Item.GetItem(holding.GetRes(), holding.GetValue());
                hotbar.RemoveSelected();
                l.Add(new ItemEntity(drop, pos).Throw());
            }
        }

        public void ChangeLevel(int floor) => player.ChangeLevel(floor);

        public override void Die()
        {
            // The active guard makes the death effects and item drop happen once, because active
            // is cleared below.
            if (active)
            {
                statusEffects.RemoveAll();
                // 19 physics particles burst from 10 units above the player's position.
                for (int i = 0; i < 4; i++)
                    l.Add(new PhysicsParticle(pos + new Vector2(0, -10), 42 + r.Next(2), 30, 90, 270));
                for (int i = 0; i < 15; i++)
                    l.Add(new PhysicsParticle(pos + new Vector2(0, -10), 40 + r.Next(2), 30, 90, 270));
                active = false;
                vel = Vector2.Zero;
                DropAllItems();
            }
        }

        public bool HoldingTorch()
        {
            if (holding != null)
                return holding.GetRes() == Resource.torch;
            return false;
        }

        private void DropAllItems()
        {
            // Both inventories are gathered into one list and emptied before any drops are
            // spawned; each drop is rebuilt from the item's resource and value.
            List<Item> all = items.GetAll();
            all.AddRange(hotbar.items.GetAll());
            items.RemoveAll();
            hotbar.items.RemoveAll();
            Item drop;
            foreach (Item item in all)
            {
                drop = Item.GetItem(item.GetRes(), item.GetValue());
                l.Add(new ItemEntity(drop, pos).Throw());
            }
            all.Clear();
        }

        /// <summary>
        /// The crafting menu goes through TrySetMenu and so toggles, while the chest menu replaces
        /// whatever menu is open.
        /// </summary>
        public void OpenCraftMenu(List<Recipe> table, int tableSprite)
            => TrySetMenu(new InventoryMenu(this, items, hotbar, table, tableSprite));
        public void OpenContainerMenu(Inventory chest) 
            => l.SetMenu(new ChestMenu(this, items, chest, hotbar));

        public override void Touch(Entity e)
        {
            // Picking up an item is left to the ItemEntity, which receives this player.
            if (e is ItemEntity)
                ((ItemEntity)e).TouchedByPlayer(this);
            base.Touch(e);
        }

        public void TakeItem(Item i)
        {
            // Every pickup queues a notifier entry and re-checks recipe unlocks against both
            // inventories.
            items.AddItem(i);
            pickupNotifier.Add(i.GetRes());
            CheckNewCraftUnlocks();
        }

        public void AddItemToHotbar(Item i)
        {
            hotbar.AddItem(i);
            pickupNotifier.Add(i.GetRes());
            CheckNewCraftUnlocks();
        }

        /// <summary>
        /// Tries to add item to the hotbar if it already holds the resource, otherwise to the item inventory first.
        /// </summary>
        public bool TryTakeItem(Item i)
        {
            //first check if hotbar already holds resource
            if (!hotbar.items.Contains(i.GetRes(), 1))
            {
                //then check inventory
                if (items.CanAdd(i))
                {
                    TakeItem(i);
                    return true;
                }
                //then check hotbar allowing a new slot to be made
                if (hotbar.CanAdd(i))
                {
                    AddItemToHotbar(i);
                    return true;
                }
            }
            //then check hotbar; only if hotbar already contains resource
            if (hotbar.CanAdd(i))
            {
                // Example: if the hotbar already holds wood, the first block is skipped and new
                // wood goes to the hotbar, falling back to the main inventory; a resource the
                // hotbar lacks goes to the main inventory first, then to a new hotbar slot.
                AddItemToHotbar(i);
                return true;
            }
            if (items.CanAdd(i))
            {
                TakeItem(i);
                return true;
            }
            return false;
        }

        /// <summary>
        /// First checks items, then checks hotbar.
        /// </summary>
        public bool HasMaterials(Resource r, int amount)
        {
            // The amount has to be present in one inventory on its own. Example: 3 in items and 2
            // in the hotbar fail a request for 5.
            if (!items.Contains(r, amount))
                return hotbar.items.Contains(r, amount);
            return true;
        }

        public bool HasAllMaterials(Recipe r)
        {
            // Every requirement is checked without stopping early; the result is false if any one
            // is missing.
            bool hasAll = true;
            for (int i = 0; i < r.req.Count(); i++)
                if (!HasMaterials(r.req[i].res,r.req[i].count))
                    hasAll = false;
            return hasAll;
        }

        public void CheckNewCraftUnlocks()
        {
            // The temporary inventory is sized to the two capacities added together so both can be
            // merged into it before the item wiki checks for craftable recipes.
            Inventory temp = new Inventory(this.items.maxItems + hotbar.items.maxItems);
            temp.CombineInventory(this.items);
            temp.CombineInventory(this.hotbar.items);
            player.itemWiki.CheckCanCraft(temp);
        }


        public void UseItem()
        {
            // Placeable items need the cursor tile within tileRange and clear for the tile they
            // place; any other item, or an empty hand, interacts with the cursor tile at any
            // distance.
            if (holding != null && holding.IsPlaceable() && !CursorTileInRange())
                return;
            int tx = player.CursorXTile();
            int ty = player.CursorYTile();
            if (holding != null && holding.IsPlaceable() && CursorTileInRange() &&
                    !l.TileClearToPlace(tx, ty, holding.PlacesTile()))
                return;
            l.GetTile(tx, ty).InteractOn(holding, this, l);
            // After the interaction, a held item marked depleted is removed from the selected
            // hotbar slot.
            if (holding != null && holding.depleted)
                hotbar.RemoveSelected();
        }

        public float GetAttackPercent()
        {
            // Example: atkTimer 0.125 with an attack speed of 0.25 gives 50.
            return atkTimer / GetAtkSpeed() * 100;
        }

        //sets attack direction, damage, and type
        public override void DoAttack()
        {
            if (holding != null && holding is HoldItem)
            {
                // The ammo bonus comes from gear for the weapon's ammo type, which is "" for held
                // items that are not weapons.
                int ammoBonus = gear.GetAmmoDamage(GetAmmoType(holding));
                l.Add(new Projectile(this, pos, GetCursorPlayerDir(), GetProjectile())
                    .SetDamage(GetDamage()+ammoBonus).SetKnockback(GetKnockback()));
                TryRemoveAmmo(holding);
            }
            // The tile attack happens on every attack, with or without a HoldItem.
            AttackTile();
            base.DoAttack();
        }

        private int GetKnockback()
        {
            if (holding != null && holding is WeaponItem)
                return ((WeaponItem)holding).GetKnockback();
            // Items that are not weapons, and an empty hand, use a knockback of 4.
            return 4;
        }

        public string GetAmmoType(Item i)
        {
            if (i is WeaponItem)
                return ((WeaponItem)i).ammoType;
            return "";
        }

        public ProjectileType GetProjectile()
        {
            // A weapon whose energy or ammo requirement is unmet still fires, but its projectile
            // is the melee type.
            if (holding == null) return Projectile.melee;

            if (holding is WeaponItem)
            {
                WeaponItem w = (WeaponItem)holding;
                if (HasWeaponAttackReq())
                {
                    // Ammo-type weapons take their projectile from the ammo in gear; other weapons
                    // use their own.
                    if (w.RequiresAmmoType())
                        return gear.GetProjectileType(w.ammoType);
                    else return w.GetProjectileType();
                }
            }

            return Projectile.melee;
        }

        //if takes resource or uses charge in gear or energy
        private void TryRemoveAmmo(Item i)
        {
            if (i is WeaponItem)
            {
                WeaponItem w = (WeaponItem)i;
                // Resource ammo is taken from the hotbar before the main inventory, and ammo types
                // from gear.
                if (w.RequiresAmmo())
                {
                    if (w.RequiresResource())
                        RemoveResource(w.ammoRes);
                    if (w.RequiresAmmoType())
                        gear.RemoveAmmoType(w.ammoType);
                }
                // Energy is removed only when the player has enough, so the removal cannot take
                // energy that is not there.
                if (w.RequiresEnergy() && player.HasEnergy(w.GetEnergyReq()))//needed incase of a 'glut' with charge abilities
                    player.RemoveEnergy(w.GetEnergyReq());
            }
        }

        private bool HasWeaponAttackReq()
        {
            bool atk = true;
            // The cast assumes holding is a WeaponItem; GetProjectile only calls this after
            // checking that.
            WeaponItem w = (WeaponItem)holding;
            if (w.RequiresEnergy() && !player.HasEnergy(w.GetEnergyReq()))
                atk = false;
            if (w.RequiresAmmo())
            {
                // Resource ammo counts when at least one unit is in either inventory.
                if (w.RequiresResource() && !items.Contains(w.ammoRes, 1) && !hotbar.items.Contains(w.ammoRes, 1))
                    atk = false;
                if (w.RequiresAmmoType() && !gear.ContainsAmmo(w.ammoType))
                    atk = false;
            }
            return atk;
        }

        private bool TryRemoveResource(Resource res)
        {
            // A null resource counts as removed; otherwise one unit is taken, from the hotbar
            // first.
            if (res == null) return true;
            if (hotbar.items.Contains(res, 1))
            {
                hotbar.items.Remove(res, 1);
                return true;
            }
            if (items.Contains(res, 1))
            {
                items.Remove(res, 1);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Favours hotbar over items.
        /// </summary>
        private void RemoveResource(Resource res)
        {
            // Takes one unit, hotbar first, and does nothing if neither inventory has it.
            if (res != null)
            {
                if (hotbar.items.Contains(res, 1))
                {
                    hotbar.items.Remove(res, 1);
                    return;
                }
                if (items.Contains(res, 1))
                {
                    items.Remove(res, 1);
                }
            }
        }

        public void AttackTile()
        {
            int tx = player.CursorXTile();
            int ty = player.CursorYTile();
            if (CursorTileInRange())
                l.GetTile(tx, ty).AttackOn(holding, this, l);
            // Depleted hotbar items are cleared after every attack, whether or not the tile was in
            // range.
            hotbar.items.RemoveDepleted();
        }

        private bool CursorTileInRange()
        {
            int tx = player.CursorXTile();
            int ty = player.CursorYTile();
            return TileInRange(tx, ty);
        }

        public bool TileInRange(int x, int y)
        {
            int dx = TileX() - x;
            int dy = TileY() - y;
            // Example: from (10, 10), tile (12, 11) is 3 away and in range, while (12, 12) is 4
            // away and not.
            int dist = Math.Abs(dx) + Math.Abs(dy);
            return dist <= tileRange;
        }

        public override int GetDamage()
        {
            if (holding == null) return base.GetDamage();
            // HoldItem computes its damage with this player passed in.
            if (holding is HoldItem)
                return ((HoldItem)holding).GetDamage(this);
            return base.GetDamage();
        }

        public override int GetDefence()
        {
            // Defence is the base defence plus gear armour plus the defence stat from gear and
            // status effects.
            return base.GetDefence() + gear.TotalDefence() + GetStatTotal(ItemStat.defence);
        }


        private void DrawGear(SpriteBatch b)
        {
            int headSprite = gear.GetHatSprite();
            // A hat sprite of -1 means no hat; otherwise the hat uses the body's transform, offset
            // vertically by GetHatPos, at a depth 0.0001 above the body's.
            if (headSprite != -1)
                b.Draw(Art.i.weapons[headSprite], PosToCam(Vector2.Add(pos,GetHatPos())), null, Col(), MathHelper.ToRadians(rot), Origin(), scale, effect(), depth+0.0001f);
        }

        private Vector2 GetCursorPlayerDir()
        {
            // Points from the player's screen position to the mouse, scaled to unit length.
            Vector2 dir = Input.MousePos() - PosToCam(pos);
            dir.Normalize();
            return dir;
        }

        public override float GetAtkSpeed()
        {
            // Attack speed comes from the held item, or from the base value when the hand is
            // empty.
            if (holding != null)
                return holding.GetAtackSpeed();
            return base.GetAtkSpeed();
        }

        public int GetFishingSkill()
        {
            return gear.GetFishing();
        }

        public override byte[] GetStatusImmunities()
        {
            return gear.GetAllStatImmunes().ToArray();
        }

        public int GetStatTotal(StatInfo stat)
        {
            // Stats add gear totals and status-effect totals together.
            return gear.GetTotalStat(stat) + statusEffects.GetStatTotal(stat);
        }

        private void DrawBuffs(SpriteBatch b)
        {
            Vector2 drawPos = new Vector2(Settings.ScreenWidth - 400, 25);
            int cap = 6;
            for (int i = 0; i < statusEffects.effects.Count(); i++)
            {
                StatusEffect e = statusEffects.effects[i];
                // Icons sit six to a row, 60 px apart across and 70 px down, from 400 px left of
                // the right edge and 25 px down. Example: the eighth effect (i = 7) lands at
                // offset (60, 70).
                int x = (i % cap) * 60;
                int y = (i / cap) * 70;
                b.Draw(Art.i.sprite16[e.status.sprite], new Vector2(x,y)+drawPos, null, Color.White * 0.65f, 0, Vector2.Zero,
                    3, SpriteEffects.None, 0.79f);
                // The duration is written twice, once in a light colour and once in black 2 px
                // lower at a slightly lower depth, to give the text a shadow.
                Font.Write(b, new Vector2(x - 15, y + 35) + drawPos, GetBuffDuration(e.timeRemaining), 3, 0.861f, Color.NavajoWhite*0.78f);
                Font.Write(b, new Vector2(x - 15, y + 37) + drawPos, GetBuffDuration(e.timeRemaining), 3, 0.86f, Color.Black*0.6f);
            }
        }

        private string GetBuffDuration(float time)
        {
            int ti = (int)time;
            // Example: 45 gives "45s" and exactly 60 gives "60s", while 125 gives "2m" because the
            // division drops the remainder.
            bool minutes = ti > 60;
            if (minutes) ti /= 60;
            return ti + (minutes ? "m" : "s");
        }

        private Vector2 GetHatPos()
        {
            return new Vector2(0, HatFrameZ());
        }

        private int HatFrameZ()
        {
            if (currentAnim == null) return 0;

            // Fishing uses a fixed offset of -4; other animations use the per-frame table. Casting
            // scale to int truncates it, so at scale 3 frame 2 gives -21.
            if (currentAnim == fishing)
                return -4 * (int)scale;
            
            return FrameHatPos[currentAnim.GetIndex()] * (int)scale;
        }
    }

}
