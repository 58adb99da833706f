/*
 * Describes one buff: its type, which state it affects, a value, armor and damage modifier ids,
 * and where it attaches. It also estimates the buff's size as a factor or as a percentage for
 * display.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DalviVan;
using DalviVan.GameFramework;
using DalviVan.SecureTypes;
using ProtoBuf;
using UnityEngine;
using System;

namespace Phoenix
{
  [ProtoContract(UseProtoMembersOnly = true)]
  public class BuffData : ObjectData
  {
    [ProtoMember(1), DefaultValue(BuffType.Pernament), ShowPropertyInInspector(Category = "Default")]
    public BuffType Type { get; set; }

    [ProtoMember(2), DefaultValue(BuffAffectedStateType.CurrentState), ShowPropertyInInspector(Category = "Default")]
    public BuffAffectedStateType AffectedState { get; set; }

    [ShowPropertyInInspector(Category = "Default")]
    [ProtoMember(3)]
    public float Value
    {
      get { return (SecureFloat)___secured_Value; }
      set { ___secured_Value = (SecureFloat)value; }
    }

    SecureFloat ___secured_Value = new SecureFloat(0f);

    [ProtoMember(4), DefaultValue(true), ShowPropertyInInspector(Category = "Default")]
    public bool ClampToMax { get; set; } = true;

    [ProtoMember(5), ShowPropertyInInspector(Category = "Default", DataProviderType = typeof(ArmorTypesModDataProvider))]
    public int ArmorTypeMod
    {
      get { return (SecureInt)___secured_ArmorTypeMod; }
      set { ___secured_ArmorTypeMod = (SecureInt)value; }
    }

    SecureInt ___secured_ArmorTypeMod = new SecureInt(0);

    [ProtoMember(6), ShowPropertyInInspector(Category = "Default", DataProviderType = typeof(DamageTypeModDataProvider))]
    public int DamageTypeMod
    {
      get { return (SecureInt)___secured_DamageTypeMod; }
      set { ___secured_DamageTypeMod = (SecureInt)value; }
    }

    SecureInt ___secured_DamageTypeMod = new SecureInt(0);

    [ProtoMember(7), DefaultValue(AttachmentPoint.Attachment), ShowPropertyInInspector(Category = "Default")]
    public AttachmentPoint AttachmentPlace { get; set; }

    /// <summary>
    /// Explicit numbers keep the serialized values stable.
    /// </summary>
    public enum AttachmentPoint
    {
      Attachment = 0,
      Aura = 1,
    }

    public BuffData() {}

    /// <summary>
    /// When custom properties exist, the float of the first entry enumerated is used and Value is
    /// ignored; otherwise Value is returned.
    /// </summary>
    public float GuessValueChange()
    {
      float change = 1f;
      if (CustomProperties.Properties.Count > 0)
      {
        foreach (KeyValuePair<string, object> property in CustomProperties.Properties)
        {
          change = CustomProperties.GetFloatValue(property.Key);
          break;
        }
      }
      else
        change = Value;

      return change;
    }

    /// <summary>
    /// Values above 1 are read as multipliers, so 1.25 becomes 25. Negative values are returned as
    /// whole numbers without scaling, so -3 becomes 3. Values from 0 to 1 are scaled, so 0.3
    /// becomes 30.
    /// </summary>
    public int GuessValueChangePercentage()
    {
      float change = GuessValueChange();
      if ((double) change > 1.0)
        --change;
      else if ((double) change < 0.0)
        return Mathf.RoundToInt(-change);

      return Mathf.RoundToInt(change * 100f);
    }
  }
}
