/*
 * Two plain value structs carry pet data between systems. PetInfo holds the full pet fields and is
 * what PetDataService.AddPetInfo turns into a stored pet. PetShortInfo holds just id, quality and
 * level for a single pet display.
 */
using Dortario.PB;

	/// <summary>
	/// 宠物信息结构，该结构用于聚合通用宠物信息
	/// </summary>
	public struct PetInfo
	{
		public int OnlyId;
		public int PetId;
		public int Lv;
		public int Exp;
		public EquipQuality Quality;
		public bool IsLock;

		public PetInfo(int petId,EquipQuality quality)
		{
			// The two-argument form describes a new pet: no uid yet, level 1, no experience,
			// unlocked.
			OnlyId = 0;
			PetId = petId;
			Lv = 1;
			Exp = 0;
			Quality = quality;
			IsLock = false;
		}

		public PetInfo(int onlyId,int petId, int lv, int exp, EquipQuality quality,bool isLock=false)
		{
			OnlyId = onlyId;
			PetId = petId;
			Lv = lv;
			Exp = exp;
			Quality = quality;
			IsLock = isLock;
		}
	}
	
	
	/// <summary>
	/// 宠物简要信息，用于构建单个宠物UI
	/// </summary>
	public struct PetShortInfo
	{
		public int PetId;
		public EquipQuality Quality;
		public int Lv;
		
		public PetShortInfo(int petId, EquipQuality quality, int lv)
		{
			PetId = petId;
			Quality = quality;
			Lv = lv;
		}
	}
