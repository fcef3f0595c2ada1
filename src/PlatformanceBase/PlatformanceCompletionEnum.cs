/*
 * A completion-state type whose instances come from a static creator. The base methods are empty
 * defaults: EqualEquals returns false and the getters return null or 0. Create needs m_Creator to
 * be assigned first.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Base;
using PlatformBase;




namespace PlatformanceBase{
public class PlatformanceCompletionEnum : Base.IEnum
{
public static IPlatformanceEnumCreator m_Creator;

public PlatformanceCompletionEnum()
{
}


static public PlatformanceCompletionEnum Create()
{
	return m_Creator.Create();
}

virtual public void Equals(IEnum a_enum)
{
}

/// <summary>
/// With these defaults, a completion never matches its default, so CheckPointManager.SetAsActive
/// would copy it to the hero.
/// </summary>
virtual public bool EqualEquals(IEnum a_enum){
	return false;
}

virtual public int GetValue(){
	return 0;
}

virtual public IEnum GetDefault() {
	return null;
}

virtual public void SetDefault()
{
}

virtual public IEnum GetLeavePrincess() {
	return null;
}

virtual public void SetLeavePrincess()
{
}

virtual public IEnum GetPrincess() {
	return null;
}

virtual public void SetPrincess()
{
}




}
}
