// Stand-in for StrangeIoC's injection attributes (global namespace, as StrangeIoC declares them).
using System;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public class Inject : Attribute
{
	public object name;
	public Inject() {}
	public Inject(object n) { name = n; }
}

[AttributeUsage(AttributeTargets.Method)]
public class PostConstruct : Attribute {}
