/// <summary>电荷正负</summary>
public enum Pro { Zheng, Fu, None }

/// <summary>感电状态</summary>
public enum GanDianState { None, Xiyin, Finsh, Qingling }

/// <summary>取电棒状态</summary>
public enum QuDianBangState { None, Xinyin, Finsh, Qingling }

/// <summary>步骤</summary>
public enum BuZhou { One, Two, Three, Four, Five, Six, Seven, Eight }
