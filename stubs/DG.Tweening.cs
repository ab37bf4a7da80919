// 替身：DOTween 外掛的命名空間（DG.Tweening）。src/ 只 using 它，沒有呼叫任何成員。
namespace DG.Tweening
{
}
