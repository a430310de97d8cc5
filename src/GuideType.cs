//引导的形状 矩形或圆形
public enum GuideType
{
    Rect,
    Circle
}

//引导中心的位移方式 Direct 直接 Slow 缓慢
public enum TranslateType
{
    Direct,
    Slow
}

//ToDO 缩放引导 NoDO 直接或平移引导
public enum ChangeShapeType
{
    ToDO,
    NoDO
}
