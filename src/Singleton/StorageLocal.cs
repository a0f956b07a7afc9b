using System;
using UnityEngine;

namespace Assets.Scripts.Singleton
{
    /// <summary>
    /// The player's save data over PlayerPrefs, plus the choices kept in memory between scenes.
    /// Level locks: 0 locked, 1 open, 2 passed; each mode keeps its own.
    /// </summary>
    public class StorageLocal : Singleton<StorageLocal>
    {
        public int Level;
        public bool iskillerMode;
        // One per jump button.
        public TypeJump[] _JumpTypeChoosed = new TypeJump[3];
        public PlayerController.JumpState _JumpPlayerChoosed;
        public PlayerController.ItemState _ItemPlayeChoosed;

        #region Gold
        public int getGold()
        {
            return PlayerPrefs.GetInt("GOLD", 0);
        }

        /// <summary>
        /// Posts OnChangeGold with the new amount (a boxed int).
        /// </summary>
        public void setGold(int gold)
        {
            PlayerPrefs.SetInt("GOLD", gold);
            this.PostEvent(EventID.OnChangeGold, gold);
        }

        public void AddGold(int gold)
        {
            setGold(getGold() + gold);
        }
        #endregion

        #region Levels
        /// <summary>
        /// For the current mode.
        /// </summary>
        public int getLevelLock(int level)
        {
            return PlayerPrefs.GetInt(LevelLockKey(iskillerMode) + level, 0);
        }

        /// <summary>
        /// For the current mode.
        /// </summary>
        public void setLevelLock(int level, int value)
        {
            PlayerPrefs.SetInt(LevelLockKey(iskillerMode) + level, value);
        }

        public void setLevelLockParkour(int level, int value)
        {
            PlayerPrefs.SetInt(LevelLockKey(false) + level, value);
        }

        public void setLevelLockKillerMode(int level, int value)
        {
            PlayerPrefs.SetInt(LevelLockKey(true) + level, value);
        }

        string LevelLockKey(bool killerMode)
        {
            if (killerMode)
                return "LEVEL_LOCK_KILLER_";
            return "LEVEL_LOCK_PARKOUR_";
        }

        /// <summary>
        /// 1 when the first count levels of the current mode are all passed, else 0.
        /// </summary>
        public int GetAllmapisOvered(int count)
        {
            for (int i = 0; i < count; i++)
            {
                if (getLevelLock(i) != 2)
                    return 0;
            }
            return 1;
        }

        public void SetOverLevel5(int value)
        {
            PlayerPrefs.SetInt("OVER_LEVEL_5", value);
        }

        public int GetLevelForce()
        {
            return PlayerPrefs.GetInt("LEVEL_FORCE", 0);
        }

        public int GetLevelRotate()
        {
            return PlayerPrefs.GetInt("LEVEL_ROTATE", 0);
        }
        #endregion

        #region First launch and tutorial
        /// <summary>
        /// 0 until the game has been played once.
        /// </summary>
        public int getNeverPlayer()
        {
            return PlayerPrefs.GetInt("NEVER_PLAYER", 0);
        }

        public void setPlayerGame(bool played)
        {
            PlayerPrefs.SetInt("NEVER_PLAYER", played ? 1 : 0);
        }

        /// <summary>
        /// True once the tutorial is done.
        /// </summary>
        public bool isPlayedBefore()
        {
            return PlayerPrefs.GetInt("PLAYED_BEFORE", 0) == 1;
        }

        public void setPlayedbefore(bool played)
        {
            PlayerPrefs.SetInt("PLAYED_BEFORE", played ? 1 : 0);
        }
        #endregion

        #region Settings
        public float GetMusic()
        {
            return PlayerPrefs.GetFloat("MUSIC", 1f);
        }

        public void Setmusic(float value)
        {
            PlayerPrefs.SetFloat("MUSIC", value);
        }

        public float GetSound()
        {
            return PlayerPrefs.GetFloat("SOUND", 1f);
        }

        public void SetSound(float value)
        {
            PlayerPrefs.SetFloat("SOUND", value);
        }

        public int GetEffectBlood()
        {
            return PlayerPrefs.GetInt("EFFECT_BLOOD", 1);
        }

        public void setEffectBlood(int value)
        {
            PlayerPrefs.SetInt("EFFECT_BLOOD", value);
        }

        public int GetisActiveSlowmotionOnStart()
        {
            return PlayerPrefs.GetInt("SLOWMOTION_ON_START", 1);
        }

        public void SetisActiveSlowmotionOnStart(int value)
        {
            PlayerPrefs.SetInt("SLOWMOTION_ON_START", value);
        }

        public int getSlowmotionOnKill()
        {
            return PlayerPrefs.GetInt("SLOWMOTION_ON_KILL", 1);
        }

        public void setSlowmotionOnKill(int value)
        {
            PlayerPrefs.SetInt("SLOWMOTION_ON_KILL", value);
        }
        #endregion

        #region Spins and login
        public int GetNumberSpinning()
        {
            return PlayerPrefs.GetInt("NUMBER_SPIN", 0);
        }

        /// <summary>
        /// Posts OnchangeNumberSpin with the new count (a boxed int).
        /// </summary>
        public void SetNumberSpining(int number)
        {
            PlayerPrefs.SetInt("NUMBER_SPIN", number);
            this.PostEvent(EventID.OnchangeNumberSpin, number);
        }

        /// <summary>
        /// Empty until the first login is saved.
        /// </summary>
        public string GetDateSavePlayerWhenPlayerLogin()
        {
            return PlayerPrefs.GetString("LOGIN_DATE", string.Empty);
        }

        public void SetDateSavePlayerWhenPlayerLogin(string date)
        {
            PlayerPrefs.SetString("LOGIN_DATE", date);
        }
        #endregion

        #region Jump types and skin
        /// <summary>
        /// 1 when that jump type is bought, else 0.
        /// </summary>
        public int GetIdJumpBuyed(string name)
        {
            return PlayerPrefs.GetInt("JUMP_BUYED_" + name, 0);
        }

        public void SetIdJumpBuyed(string name, int value)
        {
            PlayerPrefs.SetInt("JUMP_BUYED_" + name, value);
        }

        /// <summary>
        /// Empty while the player wears the default clothes.
        /// </summary>
        public string GetCurrentSkin()
        {
            return PlayerPrefs.GetString("CURRENT_SKIN", string.Empty);
        }

        public void SetCurrentSkin(string name)
        {
            PlayerPrefs.SetString("CURRENT_SKIN", name);
        }
        #endregion

        /// <summary>
        /// Brings the saved progress back to a first launch: gold, level locks, the first-launch and
        /// tutorial marks, spins and login date, upgrades, bought jump types and skin. Settings and
        /// keys kept by other classes stay.
        /// </summary>
        public void SetonStart()
        {
            setGold(0);
            // Levels open in order, so each mode's saved locks run from 0 without a gap.
            for (int i = 0; PlayerPrefs.HasKey(LevelLockKey(false) + i); i++)
            {
                PlayerPrefs.DeleteKey(LevelLockKey(false) + i);
            }
            for (int i = 0; PlayerPrefs.HasKey(LevelLockKey(true) + i); i++)
            {
                PlayerPrefs.DeleteKey(LevelLockKey(true) + i);
            }
            PlayerPrefs.DeleteKey("OVER_LEVEL_5");
            PlayerPrefs.DeleteKey("LEVEL_FORCE");
            PlayerPrefs.DeleteKey("LEVEL_ROTATE");
            PlayerPrefs.DeleteKey("NEVER_PLAYER");
            PlayerPrefs.DeleteKey("PLAYED_BEFORE");
            PlayerPrefs.DeleteKey("NUMBER_SPIN");
            PlayerPrefs.DeleteKey("LOGIN_DATE");
            PlayerPrefs.DeleteKey("CURRENT_SKIN");
            // Jump types are saved under their JumpState names.
            foreach (string name in Enum.GetNames(typeof(PlayerController.JumpState)))
            {
                PlayerPrefs.DeleteKey("JUMP_BUYED_" + name);
            }
        }
    }
}
