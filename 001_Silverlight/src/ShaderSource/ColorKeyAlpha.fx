// ColorKeyAlpha: near-black pixels (the key colour) become transparent.
sampler2D input : register(s0);

float4 main(float2 uv : TEXCOORD) : COLOR
{
    float4 color = tex2D(input, uv);
    if (color.r + color.g + color.b < 0.3)
    {
        color = 0;
    }
    return color;
}
