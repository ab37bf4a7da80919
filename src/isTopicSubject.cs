/*
 * Holds the topic titles that isTopic shows five per page, in a regular table of 60 entries and a
 * VIP table of 10, which make 12 pages and 2 pages. Titles use rich-text color tags to highlight
 * the phrase being taught. An empty string marks a slot whose button isTopic disables.
 */
using UnityEngine;
using UnityEngine.UI;

public class isTopicSubject : MonoBehaviour {

    /// <summary>
    /// Entry the_Page*5+i feeds slot i, so inserting or removing a title shifts every later page
    /// and changes which lesson number each button opens. The field stays serialized despite
    /// HideInInspector, so data saved in a scene or prefab can take precedence over this
    /// initializer.
    /// </summary>
    [HideInInspector]
    public string[] m_Subject = new string[] {"「<color=#F3FF87FF>難怪</color>」的日文該怎麼說？", 
        "學校常需要「<color=#F3FF87FF>分組</color>」作報告，日文該怎麼說呢？",
        "大學生必看！「<color=#F3FF87FF>空堂</color>」的日文是什麼咧？",
        "大學生必看！「<color=#F3FF87FF>甜課</color>」的日文是什麼咧？",
        "開會時「<color=#F3FF87FF>翹課</color>」最可惡！日文該怎麼說呢？",
        "大學生必看！「<color=#F3FF87FF>我要吃土了</color>」的日文是什麼咧？",
        "想要找「<color=#F3FF87FF>富二代</color>」？趕快來學這句日文吧！",
        "這個我請客！的「<color=#F3FF87FF>請</color>」日文怎麼說呢？",
        "這台車的「<color=#F3FF87FF>CP值</color>」超高，日文該怎麼說呢！",
        "天啊！這個也太「<color=#F3FF87FF>划算</color>」了吧！日文怎麼說？",
        "看起來很「<color=#F3FF87FF>嚴肅</color>」不好相處的日文怎麼說呢？",
        "那個人「<color=#F3FF87FF>話不多</color>」呢！來學學日文該怎麼說吧！",
        "傻眼，你也太「<color=#F3FF87FF>厚臉皮</color>」了吧！來學學日文該怎麼說吧！",
        "",
        "",
        "去別人家拜訪卻「<color=#F3FF87FF>兩手空空</color>」什麼都沒帶，日文該怎麼說呢？",
        "跟以前一樣沒什麼變，「<color=#F3FF87FF>老樣子</color>」的日文該怎麼說呢？",
        "跟別人喬不攏？想找「<color=#F3FF87FF>折衷</color>」辦法？日文怎麼說呢？",
        "本來以為沒機會，卻讓我「<color=#F3FF87FF>賽到了</color>」！看看這非常道地的日語該怎麼說！",
        "撞衫真的不能更尷尬，「<color=#F3FF87FF>撞衫</color>」的日文怎麼說！",
        "查查這家餐廳的「<color=#F3FF87FF>評價</color>」好不好！這個日文該怎麼說？",
        "這點心的口味真「<color=#F3FF87FF>死甜</color>」，吃完非常膩！日文該怎麼說呢！",
        "這家店的湯頭「<color=#F3FF87FF>太油膩</color>」了！日文該怎麼說呢！",
        "既然如此，那就「<color=#F3FF87FF>藉機</color>」減肥吧！這個日文該怎麼說？",
        "",
        "慘了！不小心「<color=#F3FF87FF>上癮</color>」了！日文怎麼說？",
        "雖然日文也有失望する的用法，但其實有個委婉且口語的「<color=#F3FF87FF>失望</color>」說法是？",
        "劇情太感人，不小心就「<color=#F3FF87FF>跟著哭了</color>」！日文該怎麼說呢？",
        "",
        "",
        "可憐的單身狗「<color=#F3FF87FF>聖誕節只有一個人</color>」過，日文該怎麼說呢？",
        "日本人在跨年前幾天，會說「<color=#F3FF87FF>祝你明年有個好年</color>」來預先祝福哦！",
        "我只是剛剛好「<color=#F3FF87FF>路過</color>」，日文該怎麼說呢？",
        "",
        "",
        "你是不是把秘密「<color=#F3FF87FF>偷偷說出去</color>」了！日文該怎麼說呢？",
        "等一下！不要「<color=#F3FF87FF>轉移話題</color>」啦！日文怎麼說呢？",
        "先別理我，我整個心都「<color=#F3FF87FF>崩潰</color>」了！日文怎麼說呢？",
        "現在什麼情況？我「<color=#F3FF87FF>頭腦轉不過來</color>」了啦！日文怎麼說呢？",
        "",
        "講電話講到一半卻「<color=#F3FF87FF>不小心睡著</color>」了啦！日文怎麼說呢？",
        "真「<color=#F3FF87FF>不愧是</color>」めぐ，拍拍手！日文該怎麼說呢？",
        "我這麼「<color=#F3FF87FF>難得拜託</color>」你，就幫幫這次嘛！日文該怎麼說呢？",
        "我不知道買這個能幹嘛，我是「<color=#F3FF87FF>看包裝買的</color>」...日文怎麼說呢？",
        "",
        "這學期恭喜你「<color=#F3FF87FF>歐趴</color>」！日文該怎麼說呢？",
        "他的功課都是從網路上「<color=#F3FF87FF>複製貼上</color>」的！日文該怎麼說呢？",
        "",
        "",
        "",
        "",
        "",
        "",
        "",
        "",
        "",
        "",
        "",
        "",
        ""
    };
        
        
    

    /// <summary>
    /// Read instead of m_Subject when GameControl.isVIP is set. Only its first three entries are
    /// non-empty, so on its second page every button is disabled.
    /// </summary>
    [HideInInspector]
    public string[] m_Subject_VIP = new string[] {
        "「<color=#F3FF87FF>嘴巴含滷蛋</color>」放在食物編，應該沒有問題吧？",
        "看到美食就令人「<color=#F3FF87FF>流口水</color>」的日文是什麼咧？",
        "一口也不分我吃，太「<color=#F3FF87FF>小氣</color>」了吧！日文該怎麼說呢？",
        "",
        "",
        "",
        "",
        "",
        "",
        ""
    };


}
